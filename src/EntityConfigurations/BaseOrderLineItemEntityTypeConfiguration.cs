/*
 * EF Core model configuration for order line item entities. It adds four single-column indexes on
 * the ID fields, uses decimal precision 38 and scale 9 for the quantities and for every price,
 * discount and tax amount, and applies the shared conversion to both audit timestamps.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.DB.EntityConverters;

namespace GALREVAN.BaseService.DB.EntityConfigurations;
internal class BaseOrderLineItemEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderLineItemEntity>
{
    public void Configure(EntityTypeBuilder<BaseOrderLineItemEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);
        builder.HasIndex(b => b.OrderFormId);
        builder.HasIndex(b => b.CustomerId);

        // Quantity is a decimal with 9 fractional digits, so a fractional quantity such as 2.5 is
        // stored as given rather than as a whole number.
        builder
            .Property(r => r.Quantity)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.PlacedPrice)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.ListPrice)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.LineItemDiscountAmount)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.OrderLevelDiscountAmount)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.ExtendPrice)
            .HasPrecision(38, 9);

        // ReturnQuantity uses the same precision and scale as Quantity, so returned and ordered
        // amounts are stored in one format.
        builder
            .Property(r => r.ReturnQuantity)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.SaleTax)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.CreatedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);

        builder
            .Property(r => r.LastModifiedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }
}
