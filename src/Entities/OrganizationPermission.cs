namespace GALREVAN.BaseService.Entities;

public class OrganizationPermission
{
    public Guid ApplicationId { get; set; }
    public Guid ObjectId { get; set; }
    public Guid OrganizationId { get; set; }
}
