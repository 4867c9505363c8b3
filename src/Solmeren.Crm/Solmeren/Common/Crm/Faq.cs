namespace Solmeren.Common.Crm
{
    // The CRM's FAQ: products, the groups of a product, their questions and a question's answer.

    public class FaqProductResponse
    {
        public int Id { get; set; }
        public string ProductName { get; set; }
    }

    public class FaqGroupsRequest
    {
        public int ProductId { get; set; }
    }

    public class FaqGroupsResponse
    {
        public int Id { get; set; }
        public string GroupName { get; set; }
    }

    public class FaqItemsByProductGroupRequest
    {
        public int GroupId { get; set; }
    }

    public class FaqItemRequest
    {
        public int Id { get; set; }
    }

    public class FaqItemsResponse
    {
        public int Id { get; set; }
        public string Question { get; set; }
    }

    public class FaqItemResponse
    {
        public int Id { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
    }

    /// <summary>
    /// The client's statistics (client/statistics).
    /// </summary>
    public class Statistics
    {
    }
}
