namespace Solmeren.Licensing
{
    /// <summary>
    /// A text element of a key (the tax number): it fits when it is no longer than its places in the template, and is
    /// written left-padded with zeros.
    /// </summary>
    internal sealed class StubProvider : Condition
    {
        private readonly string value;
        private string text;

        public StubProvider(bool useBytes, bool useBase10, string value) : base(useBytes, useBase10)
        {
            this.value = value;
        }

        public override bool isValueCorrect(int i)
        {
            if (value.Length > i)
            {
                return false;
            }
            text = value.PadLeft(i, '0');
            return true;
        }

        public override string getValue(int i)
        {
            string result = (text ?? value).Substring(CurrentPosition, i);
            CurrentPosition += i;
            return result;
        }
    }
}
