/*
 * EF Core model configuration for order address entities, applied while the model is built. It
 * indexes the ApplicationId and OrderId lookup columns and routes both audit timestamps through
 * one shared date-time conversion.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.DB.EntityConverters;

namespace GALREVAN.BaseService.DB.EntityConfigurations;
internal class BaseOrderAddressEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderAddressEntity>
{
    public void Configure(EntityTypeBuilder<BaseOrderAddressEntity> builder)
    {
        // HasIndex without IsUnique makes a non-unique index, so many addresses may share the same
        // value.
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);

        builder
            .Property(r => r.CreatedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);

        builder
            .Property(r => r.LastModifiedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }
}
