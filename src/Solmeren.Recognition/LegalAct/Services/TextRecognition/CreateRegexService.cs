/*
 * Exposes the inherited RegexPatternFromText helper as a public FromString method.
 */
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition
{
	public class CreateRegexService : BaseRecognitionService
	{
		public string FromString(string s)
		{
			return RegexPatternFromText(s);
		}
	}
}
