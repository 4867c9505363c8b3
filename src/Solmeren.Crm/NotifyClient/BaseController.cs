using System;
using System.Net;

namespace Solmeren.Crm.NotifyClient
{
    /// <summary>
    /// Klasa bazowa dla wszystkich pozostlałych kontrolerów.
    /// Implementuje interfejs <see cref="IDisposable"/> dzięki czemu
    /// docelowe metody mogą używać słowa using.
    /// </summary>
    public abstract class BaseController : IDisposable
    {
        /// <summary>
        /// Metoda HttpWebResponse.GetResponse nieprawidłowo zwraca dodatkowe informacje w vypadku wyjątku.
        /// W przypadki wystąpienia wyjątku <see cref="WebException"/> na poziomie <see cref="WebException.Response"/>.
        /// Przykładowo w przypadku poprawnego otrzymania wyjątku 500, oprócz kodu warto znać informacje na temat tego
        /// kiedy wystąpił błąd oraz jego unikalny GUID pozwalający na łatwiejszą analizę leżącego u podstaw problemu.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        protected WebResponse BetterGetResponse(WebRequest request)
        {
            try
            {
                return request.GetResponse();
            }
            catch (WebException webEx)
            {
                if (webEx.Response != null)
                    return webEx.Response;
                throw;
            }
        }

        /// <summary>
        /// Oficjalny sposób na wyrzucenie uchwytów w .net.
        /// </summary>
        public virtual void Dispose()
        { }
    }
}
