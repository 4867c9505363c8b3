/*
 * Holds a numeric status, message and number for a notification, and turns them into text
 * according to the status code.
 */
namespace Solmeren.Common.Crm
{
    public class NotificationResponse
    {
        public int statusResponse { get; set; }
        public string messageResponse { get; set; }
        public string numberResponse { get; set; }

        public NotificationResponse()
        {
            statusResponse = 0;
            messageResponse = string.Empty;
            numberResponse = string.Empty;
        }

        public override string ToString()
        {
            // Only 201 uses the returned message and number; 400, 401 and 405 map to fixed texts.
            if (statusResponse == 201)
            {
                return messageResponse + " Numer zgłoszenia: " + numberResponse;
            }
            else if (statusResponse == 400)
            {
                return "Nie zapisano zgłoszenia z powodu braku wymaganych parametrów!";
            }
            else if (statusResponse == 401)
            {
                return "Nie zapisano zgłoszenia z powodu braku parametrów autentykacyjnych!";
            }
            else if (statusResponse == 405)
            {
                return "Użyto niepoprawnej metody przesyłania danych! Akceptowanlna forma: POST.";
            }

            // Any other code, including the default 0, falls through to object.ToString, which
            // gives the full type name Solmeren.Common.Crm.NotificationResponse.
            return base.ToString();
        }
    }
}
