// Stand-in for the framework's database settings base: only the member that callers read.
namespace GALREVAN.Framework.Common.Configs;

public class DBSettings
{
    public string ConnectionString { get; set; } = "";
}
