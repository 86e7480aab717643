namespace GALREVAN.BaseService.Entities;

public class BaseOrderEntity
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public DateTime CreatedOnDate { get; set; }
    public DateTime LastModifiedOnDate { get; set; }
}
