namespace GALREVAN.BaseService.Entities;

public class BaseCategoryItemEntity
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
}
