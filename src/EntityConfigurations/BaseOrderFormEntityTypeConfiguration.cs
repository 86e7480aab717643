/*
 * EF Core model configuration for order form entities. It indexes ApplicationId and OrderId, gives
 * every money total the same decimal precision and scale, and converts both audit timestamps
 * through the shared converter, so the generated schema and migrations follow these settings.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.DB.EntityConverters;

namespace GALREVAN.BaseService.DB.EntityConfigurations;
internal class BaseOrderFormEntityTypeConfiguration : IEntityTypeConfiguration<BaseOrderFormEntity>
{
    public void Configure(EntityTypeBuilder<BaseOrderFormEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.HasIndex(b => b.OrderId);

        // Precision 38 with scale 9 means 38 significant digits, 9 of them after the decimal
        // point, so the integer part holds at most 29 digits.
        builder
            .Property(r => r.DiscountAmount)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.SubTotal)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.ShippingTotal)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.HandlingTotal)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.TaxTotal)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.Total)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.AuthorizedPaymentTotal)
            .HasPrecision(38, 9);

        builder
            .Property(r => r.CapturedPaymentTotal)
            .HasPrecision(38, 9);

        // The conversion is a two-way value converter, used both when the value is saved and when
        // it is loaded back into the entity.
        builder
            .Property(r => r.CreatedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);

        builder
            .Property(r => r.LastModifiedOnDate)
            .HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }
}
