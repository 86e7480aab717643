namespace GALREVAN.BaseService.Entities;

public class BaseOrderFormEntity
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public Guid OrderId { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal SubTotal { get; set; }
    public decimal ShippingTotal { get; set; }
    public decimal HandlingTotal { get; set; }
    public decimal TaxTotal { get; set; }
    public decimal Total { get; set; }
    public decimal AuthorizedPaymentTotal { get; set; }
    public decimal CapturedPaymentTotal { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
