using GALREVAN.BaseService.Entities;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace GALREVAN.BaseService.DB.Tests;

/// <summary>
/// Runs against PostgreSQL: BASESERVICE_TEST_DB, else the local role that .ci/run creates. The
/// test database is made anew once per run.
/// </summary>
public class BaseServiceDbContextTests
{
    static readonly string ConnectionString = Environment.GetEnvironmentVariable("BASESERVICE_TEST_DB")
        ?? "Host=localhost;Database=baseservice_tests;Username=baseservice;Password=baseservice";

    static BaseServiceDbContextTests()
    {
        using var db = NewContext();
        db.Database.EnsureDeleted();
        db.Database.EnsureCreated();
    }

    static BaseServiceDbContext NewContext() =>
        new(new DbContextOptionsBuilder<BaseServiceDbContext>().UseNpgsql(ConnectionString).Options);

    static void Save(params object[] entities)
    {
        using var db = NewContext();
        db.AddRange(entities);
        db.SaveChanges();
    }

    [Fact]
    public void OrderIsSavedInOneSaveChangesAndReadBack()
    {
        var now = DateTime.UtcNow;
        var app = Guid.NewGuid();
        var order = new BaseOrderEntity { Id = Guid.NewGuid(), ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now };
        var form = new BaseOrderFormEntity { Id = Guid.NewGuid(), ApplicationId = app, OrderId = order.Id, SubTotal = 10m, Total = 10.1234567891m, CreatedOnDate = now, LastModifiedOnDate = now };
        BaseOrderLineItemEntity Item(decimal quantity) => new() { ApplicationId = app, OrderId = order.Id, OrderFormId = form.Id, Quantity = quantity, PlacedPrice = 4m, ExtendPrice = quantity * 4.0000000001m, CreatedOnDate = now, LastModifiedOnDate = now };
        using (var db = NewContext())
        {
            db.BaseOrders.Add(order);
            db.BaseOrderAddresses.Add(new() { ApplicationId = app, OrderId = order.Id, CreatedOnDate = now, LastModifiedOnDate = now });
            db.BaseOrderForms.Add(form);
            db.BaseOrderLineItems.AddRange(Item(2m), Item(0.5m));
            db.BaseOrderFormPayments.Add(new() { ApplicationId = app, OrderId = order.Id, OrderFormId = form.Id, Amount = 10.1234567891m, CreatedOnDate = now, LastModifiedOnDate = now });
            Assert.Equal(6, db.SaveChanges());
        }

        using (var db = NewContext())
        {
            Assert.Equal(DateTimeKind.Utc, db.BaseOrders.Single(o => o.Id == order.Id).CreatedOnDate.Kind);
            Assert.Single(db.BaseOrderAddresses.Where(a => a.OrderId == order.Id));
            var readForm = db.BaseOrderForms.Single(f => f.OrderId == order.Id);
            Assert.Equal((10m, 10.123456789m), (readForm.SubTotal, readForm.Total));
            var items = db.BaseOrderLineItems.Where(l => l.OrderFormId == form.Id).OrderBy(l => l.Quantity).Select(l => new { l.Quantity, l.ExtendPrice }).ToList();
            Assert.Equal([new { Quantity = 0.5m, ExtendPrice = 2m }, new { Quantity = 2m, ExtendPrice = 8m }], items);
            Assert.Equal(10.123456789m, db.BaseOrderFormPayments.Single(p => p.OrderFormId == form.Id).Amount);
        }
    }

    [Fact]
    public void OrganizationPermissionIsUniquePerApplicationObjectAndOrganization()
    {
        var first = new OrganizationPermission { ApplicationId = Guid.NewGuid(), ObjectId = Guid.NewGuid(), OrganizationId = Guid.NewGuid() };
        Save(first);

        Assert.Throws<DbUpdateException>(() => Save(new OrganizationPermission { ApplicationId = first.ApplicationId, ObjectId = first.ObjectId, OrganizationId = first.OrganizationId }));
        Save(new OrganizationPermission { ApplicationId = Guid.NewGuid(), ObjectId = first.ObjectId, OrganizationId = first.OrganizationId },
            new OrganizationPermission { ApplicationId = first.ApplicationId, ObjectId = Guid.NewGuid(), OrganizationId = first.OrganizationId },
            new OrganizationPermission { ApplicationId = first.ApplicationId, ObjectId = first.ObjectId, OrganizationId = Guid.NewGuid() });

        using var db = NewContext();
        Assert.Equal(4, db.OrganizationPermissions.Count(p => p.ObjectId == first.ObjectId || p.OrganizationId == first.OrganizationId));
    }

    [Fact]
    public void OtherSetsAreSavedAndReadBack()
    {
        var now = DateTime.UtcNow;
        var app = Guid.NewGuid();
        var partner = new ResPartnerEntity { ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now };
        var contact = new ResContactEntity { ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now };
        var category = new BaseCategoryEntity { ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now };
        var provider = new PaymentProviderEntity { ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now };
        var feedback = new FeedbackEntity { ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now, DueDate = now.AddDays(7) };
        var organization = new Organization { ApplicationId = app };
        var item = new BaseCategoryItemEntity { ApplicationId = app };
        var group = new ResCustomerGroup();
        var map = new ResPartnerMapUserEntity();
        var sequence = new Sequence();
        Save(partner, contact, category, provider, feedback, organization, item, group, map, sequence);

        using var db = NewContext();
        Assert.Equal(partner.Id, db.ResPartner.Single(x => x.ApplicationId == app).Id);
        Assert.Equal(contact.Id, db.Contacts.Single(x => x.ApplicationId == app).Id);
        Assert.Equal(category.Id, db.Database.SqlQuery<Guid>($"SELECT \"Id\" AS \"Value\" FROM \"Categories\" WHERE \"ApplicationId\" = {app}").Single());
        Assert.Equal(provider.Id, db.PaymentProviders.Single(x => x.ApplicationId == app).Id);
        Assert.Equal(DateTimeKind.Utc, db.Feedbacks.Single(x => x.ApplicationId == app).DueDate.Kind);
        Assert.Equal(organization.Id, db.Organizations.Single(x => x.ApplicationId == app).Id);
        Assert.Equal(item.Id, db.CategoryItems.Single(x => x.ApplicationId == app).Id);
        Assert.True(db.ResCustomerGroup.Any(x => x.Id == group.Id));
        Assert.True(db.ResPartnerMapUserEntities.Any(x => x.Id == map.Id));
        Assert.True(db.Sequences.Any(x => x.Id == sequence.Id));
    }
}
