/*
 * EF Core model configuration for order form payment entities. It indexes four ID columns, sets
 * Amount to precision 38 and scale 9 like the other money columns, and converts the audit
 * timestamps through the shared converter.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.DB.EntityConverters;

namespace GALREVAN.BaseService.DB.EntityConfigurations;
internal class BaseOrderFormPaymentEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderFormPaymentEntity>
{
    public void Configure(EntityTypeBuilder<BaseOrderFormPaymentEntity> builder)
    {
        // Each HasIndex call makes its own single-column index, not one composite index across
        // these columns.
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);
        builder.HasIndex(b => b.OrderFormId);
        builder.HasIndex(b => b.CustomerId);

        builder
            .Property(r => r.Amount)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.CreatedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);

        builder
            .Property(r => r.LastModifiedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }
}
