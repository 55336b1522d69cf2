/*
 * Entity for one bundle entry, identified by platform, name and version together and linked
 * through Version to a BundleVersion. The short constructor sets only the key. The full
 * constructor sets the key and then passes the other values to Update, which writes only the
 * arguments that are not null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Sellerix.Bundles.DAL.Models {
    public class BundleItem {
        /// <summary>
        /// Key columns are ordered Platform, Name, Version, and the caller must supply every value
        /// because the database does not generate them.
        /// </summary>
        [Key, Column(Order = 0), DatabaseGenerated(DatabaseGeneratedOption.None)]
        public byte Platform { get; set; }

        [Key, Column(Order = 10), DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string Name { get; set; }

        [Key, Column(Order = 20), DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Version { get; set; }

        public string FilePath { get; set; }

        public int ChangedAt { get; set; }

        public string Crc { get; set; }

        public string Manifest { get; set; }

        /// <summary>
        /// Version is both part of the key and the foreign key, so an item refers to the
        /// BundleVersion with the same Version.
        /// </summary>
        [ForeignKey(nameof(Version))]
        public virtual BundleVersion BundleVersions { get; set; }

        public BundleItem() { }

        public BundleItem(byte platform, string name, int version) {
            Platform = platform;
            Name = name;
            Version = version;
        }

        public BundleItem(byte platform, string name, int version, string filePath, int changedAt, string crc, string manifest, BundleVersion bundleVersions = null) : this(platform, name, version) {
            Update(filePath, changedAt, crc, manifest, bundleVersions);
        }

        /// <summary>
        /// Null means "keep the current value", so Update cannot clear a field. For example,
        /// Update(crc: "x") changes only Crc, while changedAt: 0 still overwrites ChangedAt.
        /// </summary>
        public void Update(string filePath = null, int? changedAt = null, string crc = null, string manifest = null, BundleVersion bundleVersions = null) {
            if (filePath != null) {
                FilePath = filePath;
            }

            if (changedAt != null) {
                ChangedAt = (int)changedAt;
            }

            if (crc != null) {
                Crc = crc;
            }

            if (manifest != null) {
                Manifest = manifest;
            }

            if (bundleVersions != null) {
                BundleVersions = bundleVersions;
            }
        }
    }
}
