/*
 * Settings for e-mail actions: a recipient list, a subject and a body. Parse reads them from an
 * action's Settings JSON with Newtonsoft.Json; absent keys stay null.
 */
using Newtonsoft.Json;

namespace IxroLor.Data.TriggerActions
{
    /// <summary>
    /// Тип action 2
    /// </summary>
    public class SendEmailActionSettings
    {
        public string[] Emails { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        public static SendEmailActionSettings Parse(string settings)
        {
            return JsonConvert.DeserializeObject<SendEmailActionSettings>(settings);
        }
    }
}
