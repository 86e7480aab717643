/*
 * An Entity Framework Core context exposing tables for partners, customer groups, organizations
 * and their permissions, contacts, categories, feedback, calendar events and sequences. Options
 * arrive through the constructor, so whoever builds the context chooses the provider and
 * connection. Model setup gives OrganizationPermission a three-part key and indexes ApplicationId
 * on most tables.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.DB;
using System;


namespace GALREVAN.BaseService.DB
{
    public class DataContext : DbContext
    {
        /// <summary>
        /// Options pass unchanged to the base class; the context adds no configuration of its own
        /// here.
        /// </summary>
        public DataContext(DbContextOptions<DataContext> options)
           : base(options)
        {
        }

        public DbSet<ResPartner> ResPartner { get; set; }
        public DbSet<ResCustomerGroup> ResCustomerGroup { get; set; }

        public DbSet<Organization> Organizations { get; set; }

        public DbSet<OrganizationPermission> OrganizationPermissions { get; set; }

        public DbSet<ResContact> Contacts { get; set; }

        public DbSet<BaseCategory> Categories { get; set; }
        public DbSet<BaseCategoryItem> CategoryItems { get; set; }

        public DbSet<Feedback> Feedbacks { get; set; }

        public DbSet<CalendarEvent> CalendarEvents { get; set; }

        public DbSet<Sequence> Sequences { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // The composite key allows one permission row per application, object and organization
            // combination, so a second row with the same three values is rejected.
            modelBuilder.Entity<OrganizationPermission>()
           .HasKey(c => new { c.ApplicationId, c.ObjectId, c.OrganizationId });

            #region Index
            // ResCustomerGroup and Sequence get no ApplicationId index in this list.
            modelBuilder.Entity<ResPartner>().HasIndex(b => b.ApplicationId);
            modelBuilder.Entity<Organization>().HasIndex(b => b.ApplicationId);
            modelBuilder.Entity<OrganizationPermission>().HasIndex(b => b.ApplicationId);
            modelBuilder.Entity<ResContact>().HasIndex(b => b.ApplicationId);
            modelBuilder.Entity<BaseCategory>().HasIndex(b => b.ApplicationId);
            modelBuilder.Entity<BaseCategoryItem>().HasIndex(b => b.ApplicationId);
            modelBuilder.Entity<Feedback>().HasIndex(b => b.ApplicationId);
            modelBuilder.Entity<CalendarEvent>().HasIndex(b => b.ApplicationId);
            #endregion
        }
    }
}
