namespace GALREVAN.BaseService.Entities;

public class BaseOrderLineItemEntity
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public Guid OrderId { get; set; }
    public Guid OrderFormId { get; set; }
    public Guid CustomerId { get; set; }
    public decimal Quantity { get; set; }
    public decimal PlacedPrice { get; set; }
    public decimal ListPrice { get; set; }
    public decimal LineItemDiscountAmount { get; set; }
    public decimal OrderLevelDiscountAmount { get; set; }
    public decimal ExtendPrice { get; set; }
    public decimal ReturnQuantity { get; set; }
    public decimal SaleTax { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
