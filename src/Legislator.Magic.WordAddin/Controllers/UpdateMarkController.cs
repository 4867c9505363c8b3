/*
 * Refreshes the MARK entry of the document's .zipx package from the document's opening paragraphs.
 * The package path comes from the document's Legislator info, and the existing MARK XML is loaded.
 * The first four paragraphs are matched by style name to fill in the legislative body, act type,
 * number, date and title. The entry is written back only when at least one field was set. Nothing
 * happens when the package file is missing or fails to open.
 */
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using Legislator.Extensions;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.WordAddin.Controllers
{
	using Document = Microsoft.Office.Interop.Word.Document;

	public class UpdateMarkController : IDisposable
	{
		public void Execute(Document document)
		{
			var fileName = string.Empty;
			using (var getLegislatorInfoController = new GetLegislatorInfoController())
			{
				var legislatorInfo = getLegislatorInfoController.Execute(document);
				if (legislatorInfo.IsNotNull())
				{
					fileName = legislatorInfo.ZipxFilePath;
				}
			}

			if (fileName.FileExists())
			{
				using (var zipxFileOpenController = new ZipxFileOpenController())
				{
					var zipxFile = zipxFileOpenController.Execute(fileName);
					if (zipxFile.IsNull())
					{
						return;
					}
					var zipxXml = zipxFile.GetFile(ZipxFiles.XML).ToXElement();

					var mark = new Mark();

					mark.LoadXml(zipxFile.GetFile(ZipxFiles.MARK).ToXElement());

					if (mark.FullTitle.IsNull())
					{
						// A MARK without a full title gets an empty one, with empty number and
						// body lists, so the assignments below never meet a null FullTitle.
						mark.FullTitle = new MarkFullTitle
						{
							Numbers = new MarkNumbers(),
							LegislativeBodies = new MarkLegislativeBodies(),
						};
					}

					var result = 0;
					var i = 0;

					foreach (Paragraph item in document.Paragraphs)
					{
						++i;
						// The counter is incremented before the check, so only paragraphs one to
						// four are examined; the fifth has i = 5 and ends the loop.
						if (i > 4)
							break;

						var style = item.get_Style() as Style;
						if (style.NameLocal == "OZN_RODZ_AKTU – tzn. ustawa lub rozporządzenie i organ wydający")
						{
							// The act-kind paragraph is first tried as an author line, using the
							// group named autor.
							var typePattern = LegalActUnit.DocumentAuthor.GetNumberPattern()[0];
							var legislativeBody = typePattern.GetMatch("autor", item.Range.Text.Trim());

							if (legislativeBody.IsNotNullOrEmpty())
							{
								result++;

								var list = default(System.Collections.Generic.List<MarkLegislativeBody>);

								using (var legislatorDataConfController = new LegislatorDataConfController())
								{
									list = legislatorDataConfController.GetAuthors();
								}

								// Authors are compared by genitive form, ignoring case; the first
								// match replaces all legislative bodies. An unmatched name still
								// counts in result but leaves the bodies unchanged.
								var markLegislativeBody = list.Where(x => x.Genetive.ToLower().Equals(legislativeBody.ToLower())).FirstOrDefault();

								if (markLegislativeBody.IsNotNull())
								{
									mark.FullTitle.LegislativeBodies.Clear();
									mark.FullTitle.LegislativeBodies.Add(markLegislativeBody);
								}
							}
							else
							{
								// When no author is captured, the first act-type pattern is tried
								// and then the second. The captured ozn group is converted to
								// LegalActType by enum description.
								var type = LegalActUnit.DocumentType.GetNumberPattern()[0].GetMatch("ozn", item.Range.Text);
								if (type.IsNotNullOrEmpty())
								{
									mark.FullTitle.Type = type.GetEnumByDescription<LegalActType>();
									result++;
								}
								else
								{
									typePattern = LegalActUnit.DocumentType.GetNumberPattern()[1];
									type = typePattern.GetMatch("ozn", item.Range.Text);
									if (type.IsNotNullOrEmpty())
									{
										mark.FullTitle.Type = type.GetEnumByDescription<LegalActType>();
										result++;
									}
								}

								// The number is matched independently of the type. An existing
								// default number is overwritten; otherwise a default entry is
								// added.
								var number = LegalActUnit.DocumentNumber.GetNumberPattern()[0].GetMatch("nr", item.Range.Text);
								if (number.IsNotNullOrEmpty())
								{
									if (mark.FullTitle.Numbers.Default.IsNull())
									{
										mark.FullTitle.Numbers.Add(MarkNumberType.Default, number);
									}
									else
									{
										mark.FullTitle.Numbers.Default.Number = number;
									}
									result++;
								}
							}
						}
						else if (style.NameLocal == "DATA_AKTU – data uchwalenia lub wydania aktu")
						{
							// Any paragraph in the date style counts as an update, whatever
							// FromDateName returns.
							mark.FullTitle.Date = item.Range.Text.FromDateName();
							result++;
						}
						else if (style.NameLocal == "TYTUŁ_AKTU – przedmiot regulacji ustawy lub rozporządzenia")
						{
							// Trim removes the paragraph mark that Word includes at the end of
							// Range.Text.
							mark.FullTitle.Title = item.Range.Text.Trim();
							result++;
						}
					}

					// result counts the matched fields; at zero the package is left untouched.
					if (result > 0)
					{
						zipxFile.AppendFile(ZipxFiles.MARK, mark.GetXml());
					}
				}
			}
		}

		public void Dispose()
		{
		}
	}
}
