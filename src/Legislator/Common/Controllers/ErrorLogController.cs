using Legislator.Common.Enums;
using Legislator.Common.Models;
using System;

namespace Legislator.Common.Controllers
{
    /// <summary>
    /// Klasa implementujaca logowanie błędów w aplikacji.
    /// </summary>
    public class ErrorLogController : BaseLogController
    {
        public ErrorLogController() : base()
        {

        }

        public ErrorLogController(ApplicationInfo appInfo) : base(appInfo)
        {

        }

        /// <summary>
        /// Metoda zapisuje wyjątek do pliku logowania błędów aplikacji.
        /// </summary>
        /// <param name="ex">Wyjątek</param>
        /// <returns>Wynik logowania</returns>
        public bool Execute(Exception ex)
        {
            if (ex == null)
            {
                return false;
            }

            return Execute(ex.ToString());
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
