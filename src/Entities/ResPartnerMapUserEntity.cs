namespace GALREVAN.BaseService.Entities;

public class ResPartnerMapUserEntity
{
    public Guid Id { get; set; }
}
