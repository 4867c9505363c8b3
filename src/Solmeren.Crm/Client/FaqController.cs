/*
 * Wraps the FAQ endpoints of the CRM REST service: each method gets a token, builds a request
 * through Utils.GetRequest and parses the JSON reply into the matching response type. Four methods
 * take one integer id, reject zero, and send it in a small JSON request body; GetProducts sends no
 * body. Every call opens and disposes its own TokenController, so no token is kept between calls
 * and nothing is cached. Errors from the server are not turned into messages here; a reply that
 * does not match the expected type fails while it is parsed.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using Solmeren.Common.Crm;

    public class FaqController : BaseController
    {
        /// <summary>
        /// Each URL is rebuilt from Utils.URL_PREFIX on every access, so a prefix changed at run
        /// time is used by the next call.
        /// </summary>
        private string GET_PRODUCTS_URL => Utils.URL_PREFIX + "faq/get/products";
        private string GET_GROUPS_URL => Utils.URL_PREFIX + "faq/get/groups";
        private string GET_GROUPS_ITEMS_URL => Utils.URL_PREFIX + "faq/get/items/faqgroup";
        private string GET_PRODUCT_ITEMS_URL => Utils.URL_PREFIX + "faq/get/items/productgroup";
        private string GET_FAQ_ITEM_URL => Utils.URL_PREFIX + "faq/get/content";

        /// <summary>
        /// GET-like request sent as POST with no body. Error bodies are not checked here, so an
        /// error object fails in list deserialization.
        /// </summary>
        public List<FaqProductResponse> GetProducts()
        {
            // The TokenController lives only for this call and is disposed after the reply has
            // been parsed.
            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(GET_PRODUCTS_URL, token);

                var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                using (var response = new StreamReader(responseObject.GetResponseStream()))
                {
                    // The whole reply is read into memory as one string before it is parsed into
                    // the list.
                    return response.ReadToEnd().FromJson<List<FaqProductResponse>>();
                }
            }
        }

        /// <summary>
        /// Zero productId is rejected as missing.
        /// </summary>
        public List<FaqGroupsResponse> GetGroups(int productId)
        {
            // Only zero is checked, and it is checked before any token is fetched, so a zero id
            // costs no network call; negative ids are sent unchanged.
            if (productId == 0)
                throw new ArgumentNullException(nameof(productId));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(GET_GROUPS_URL, token);

                // Write, Flush and Close complete the JSON body before the response is asked for
                // below, so the server gets the whole body.
                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    // For productId 7 the body is the JSON form of a FaqGroupsRequest whose
                    // ProductId is 7.
                    var requestObject = new FaqGroupsRequest { ProductId = productId };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        // No "result" prefix check here, unlike the correspondence calls; an error
                        // reply throws from the JSON parser.
                        return response.ReadToEnd().FromJson<List<FaqGroupsResponse>>();
                    }
                }
            }
        }

        /// <summary>
        /// The group id is sent in a FaqItemsByProductGroupRequest to the faqgroup endpoint.
        /// </summary>
        public List<FaqItemsResponse> GetGroupItems(int groupId)
        {
            // As in GetGroups, zero fails before any token or network request.
            if (groupId == 0)
                throw new ArgumentNullException(nameof(groupId));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(GET_GROUPS_ITEMS_URL, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    var requestObject = new FaqItemsByProductGroupRequest { GroupId = groupId };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        // The reply is parsed as a list of items, the same type GetProductItems
                        // returns.
                        return response.ReadToEnd().FromJson<List<FaqItemsResponse>>();
                    }
                }
            }
        }

        /// <summary>
        /// Reuses FaqGroupsRequest, since this endpoint also takes only ProductId.
        /// </summary>
        public List<FaqItemsResponse> GetProductItems(int productId)
        {
            if (productId == 0)
                throw new ArgumentNullException(nameof(productId));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(GET_PRODUCT_ITEMS_URL, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    // The body has the same shape as in GetGroups; only the endpoint differs, and
                    // the reply is a list of items rather than groups.
                    var requestObject = new FaqGroupsRequest { ProductId = productId };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        return response.ReadToEnd().FromJson<List<FaqItemsResponse>>();
                    }
                }
            }
        }

        /// <summary>
        /// Zero faqId is rejected; any other value, negatives included, is sent.
        /// </summary>
        public FaqItemResponse GetFaqItem(int faqId)
        {
            if (faqId == 0)
                throw new ArgumentNullException(nameof(faqId));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(GET_FAQ_ITEM_URL, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    var requestObject = new FaqItemRequest { Id = faqId };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        // Unlike the other calls, the reply is parsed as a single object, not a
                        // list.
                        return response.ReadToEnd().FromJson<FaqItemResponse>();
                    }
                }
            }
        }
    }
}
