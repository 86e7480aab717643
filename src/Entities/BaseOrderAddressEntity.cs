namespace GALREVAN.BaseService.Entities;

public class BaseOrderAddressEntity
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public Guid OrderId { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
