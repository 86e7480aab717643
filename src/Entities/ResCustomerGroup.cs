namespace GALREVAN.BaseService.Entities;

public class ResCustomerGroup
{
    public Guid Id { get; set; }
}
