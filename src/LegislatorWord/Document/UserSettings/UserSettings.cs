namespace LegislatorWord.Document.UserSettings
{
}
