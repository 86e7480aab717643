namespace GALREVAN.BaseService.Entities;

public class Organization
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
}
