/*
 * EF Core model configuration for order entities. It indexes ApplicationId and passes the created
 * and modified timestamps through the shared DateTimeConversionToUtcKind converter whenever values
 * are saved or read back.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.DB.EntityConverters;

namespace GALREVAN.BaseService.DB.EntityConfigurations;
internal class BaseOrderEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderEntity>
{
    public void Configure(EntityTypeBuilder<BaseOrderEntity> builder)
    {
        // Only ApplicationId is indexed here; the per-form and per-line configurations also index
        // OrderId.
        builder.HasIndex(b => b.ApplicationId);

        builder
            .Property(r => r.CreatedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);

        builder
            .Property(r => r.LastModifiedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }
}
