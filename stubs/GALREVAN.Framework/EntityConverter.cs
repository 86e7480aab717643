// Stand-in for the framework's entity converters: only the converter that the data layer uses.
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace GALREVAN.Framework.DB.EntityConverters;

public static class EntityConverter
{
    /// <summary>Writes a date as it is and marks a date read back as UTC.</summary>
    public static readonly ValueConverter<DateTime, DateTime> DateTimeConversionToUtcKind =
        new(v => v, v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
}
