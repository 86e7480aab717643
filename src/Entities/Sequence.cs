namespace GALREVAN.BaseService.Entities;

public class Sequence
{
    public Guid Id { get; set; }
}
