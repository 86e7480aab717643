/*
 * Defines the Entity Framework Core context for the base service. It exposes sets for partners,
 * contacts, organizations, categories, feedback, payment providers, sequences and the order
 * tables, and builds their model when EF first needs it. OnModelCreating calls the base
 * implementation first. It then wires inline configurators for five entity types, applies separate
 * configuration classes for the five order entities, and adds keys and indexes for organizations,
 * permissions and category items.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.BaseService.DB.EntityConfigurations;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.DB.EntityConverters;

namespace GALREVAN.BaseService.DB;

public class BaseServiceDbContext : DbContext
{
    /// <summary>
    /// The generic options type ties the provider and connection settings to this context type
    /// specifically.
    /// </summary>
    public BaseServiceDbContext(DbContextOptions<BaseServiceDbContext> options) : base(options)
    {
    }

    public DbSet<ResPartnerEntity> ResPartner { get; set; }

    public DbSet<ResCustomerGroup> ResCustomerGroup { get; set; }

    public DbSet<Organization> Organizations { get; set; }

    public DbSet<OrganizationPermission> OrganizationPermissions { get; set; }

    public DbSet<ResContactEntity> Contacts { get; set; }

    public DbSet<ResPartnerMapUserEntity> ResPartnerMapUserEntities { get; set; }

    public DbSet<BaseCategoryEntity> Categories { get; set; }

    public DbSet<BaseCategoryItemEntity> CategoryItems { get; set; }

    public DbSet<FeedbackEntity> Feedbacks { get; set; }

    public DbSet<PaymentProviderEntity> PaymentProviders { get; set; }

    public DbSet<Sequence> Sequences { get; set; }

    public DbSet<BaseOrderEntity> BaseOrders { get; set; }

    public DbSet<BaseOrderAddressEntity> BaseOrderAddresses { get; set; }

    public DbSet<BaseOrderFormEntity> BaseOrderForms { get; set; }

    public DbSet<BaseOrderLineItemEntity> BaseOrderLineItems { get; set; }

    public DbSet<BaseOrderFormPaymentEntity> BaseOrderFormPayments { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Runs before the custom setup so every call below layers on top of whatever the base
        // model defines.
        base.OnModelCreating(modelBuilder);
        // Each of these passes a private method as the builder callback; the methods below share
        // one pattern of an ApplicationId index plus date conversions.
        modelBuilder.Entity<BaseCategoryEntity>(ConfigureBaseCategoryEntity);

        modelBuilder.Entity<ResContactEntity>(ConfigureResContactEntity);

        modelBuilder.Entity<ResPartnerEntity>(ConfigureResPartnerEntity);

        modelBuilder.Entity<FeedbackEntity>(ConfigureFeedbackEntity);

        modelBuilder.Entity<PaymentProviderEntity>(ConfigurePaymentProviderEntity);

        // The order entities keep their configuration in dedicated configuration classes rather
        // than inline methods.
        modelBuilder.ApplyConfiguration(new BaseOrderEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new BaseOrderAddressEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new BaseOrderFormEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new BaseOrderFormPaymentEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new BaseOrderLineItemEntityTypeConfiguration());

        // Composite key: a permission row is unique per application, object and organization, so a
        // second row with the same three values is rejected. ApplicationId is the key's first
        // column.
        modelBuilder.Entity<OrganizationPermission>().HasKey(c => new { c.ApplicationId, c.ObjectId, c.OrganizationId });
        modelBuilder.Entity<Organization>().HasIndex(b => b.ApplicationId);
        modelBuilder.Entity<OrganizationPermission>().HasIndex(b => b.ApplicationId);

        // Category items get only an index here, with no date conversions.
        modelBuilder.Entity<BaseCategoryItemEntity>().HasIndex(b => b.ApplicationId);
    }

    /// <summary>
    /// Pins the table name to Categories, so renaming the Categories set property does not rename
    /// the table.
    /// </summary>
    private void ConfigureBaseCategoryEntity(EntityTypeBuilder<BaseCategoryEntity> builder)
    {
        builder.ToTable("Categories");
        builder.HasIndex(b => b.ApplicationId);
        // The conversion runs on both reads and writes, so these timestamps pass through
        // EntityConverter.DateTimeConversionToUtcKind in each direction.
        builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }

    private void ConfigureResContactEntity(EntityTypeBuilder<ResContactEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }

    private void ConfigureResPartnerEntity(EntityTypeBuilder<ResPartnerEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }
    private void ConfigureFeedbackEntity(EntityTypeBuilder<FeedbackEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        // Feedback alone also routes DueDate through the same conversion, in addition to its
        // created and modified timestamps.
        builder.Property(r => r.DueDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }

    private void ConfigurePaymentProviderEntity(EntityTypeBuilder<PaymentProviderEntity> builder)
    {
        builder.HasIndex(b => b.ApplicationId);
        builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
    }
}
