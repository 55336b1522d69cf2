/*
 * Checks two things about the bundle models. First, their Update methods skip null arguments but
 * still apply empty, zero and Guid.Empty values. Second, Entity Framework's model builder reads
 * the mapping attributes on the models. It expects BundleItem to have a three-part key that the
 * database never generates, and a single association from BundleVersion to BundleItem.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Sellerix.Bundles.DAL.Models;
using Xunit;

namespace Sellerix.Bundles.DAL.Tests {
    public class BundleTests {
        [Fact]
        public void BundleVersionUpdateSkipsNullsAndSetsEmptyValues() {
            var userId = Guid.NewGuid();
            var version = new BundleVersion(userId, 100, "first");

            version.Update(reason: "second");
            Assert.Equal((userId, 100, "second"), (version.UserId, version.Created, version.Reason));

            // Guid.Empty and 0 are not null, so they overwrite; the omitted reason keeps "second".
            version.Update(Guid.Empty, 0);
            Assert.Equal((Guid.Empty, 0, "second"), (version.UserId, version.Created, version.Reason));
        }

        [Fact]
        public void BundleItemUpdateSkipsNullsAndReplacesEmptyStrings() {
            var item = new BundleItem(1, "core", 7, "core.bin", 100, "aa", "{}");
            // The constructor without a version leaves the navigation property null.
            Assert.Null(item.BundleVersions);

            var version = new BundleVersion(Guid.NewGuid(), 100, "release");
            item.Update(crc: "bb", bundleVersions: version);
            Assert.Equal(("core.bin", 100, "bb", "{}"), (item.FilePath, item.ChangedAt, item.Crc, item.Manifest));
            Assert.Same(version, item.BundleVersions);

            // An empty string is not null, so it replaces the manifest while the earlier crc
            // stays.
            item.Update(manifest: "");
            Assert.Equal(("core.bin", "bb", ""), (item.FilePath, item.Crc, item.Manifest));
        }

        [Fact]
        public void EntityFrameworkReadsTheMappingAttributes() {
            var builder = new DbModelBuilder();
            builder.Entity<BundleItem>();
            // Building against a provider manifest yields the store model without opening any
            // database connection.
            var store = builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008")).StoreModel;

            var item = store.EntityTypes.Single(type => type.Name == nameof(BundleItem));
            Assert.Equal(new[] { "Platform", "Name", "Version" }, item.KeyMembers.Select(member => member.Name));
            // Key values must come from the caller, not from identity or computed columns.
            Assert.All(item.KeyProperties, property => Assert.False(property.IsStoreGeneratedIdentity || property.IsStoreGeneratedComputed));

            // Only BundleItem was registered, so this association exists only if BundleVersion is
            // reached through its navigation property.
            var constraint = store.AssociationTypes.Single().Constraint;
            Assert.Equal(nameof(BundleVersion), constraint.FromRole.GetEntityType().Name);
            Assert.Equal(nameof(BundleItem), constraint.ToRole.GetEntityType().Name);
            Assert.Equal("Version", constraint.ToProperties.Single().Name);
        }
    }
}
