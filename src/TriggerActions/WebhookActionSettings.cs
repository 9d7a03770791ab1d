/*
 * Settings for HTTP-call actions: a target URL, a method name, body text and its media type. Parse
 * reads them from an action's Settings JSON with Newtonsoft.Json; absent keys stay null.
 */
using Newtonsoft.Json;

namespace IxroLor.Data.TriggerActions
{
    /// <summary>
    /// Тип action 3
    /// </summary>
    public class WebhookActionSettings
    {
        public string Url { get; set; }
        public string Method { get; set; }
        public string Body { get; set; }
        public string BodyMediaType { get; set; }

        public static WebhookActionSettings Parse(string settings)
        {
            return JsonConvert.DeserializeObject<WebhookActionSettings>(settings);
        }
    }
}
