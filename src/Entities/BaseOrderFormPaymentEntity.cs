namespace GALREVAN.BaseService.Entities;

public class BaseOrderFormPaymentEntity
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public Guid OrderId { get; set; }
    public Guid OrderFormId { get; set; }
    public Guid CustomerId { get; set; }
    public decimal Amount { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
