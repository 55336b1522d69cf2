/*
 * Builds one bundle version and two items that share its number, filling one item through the full
 * constructor and the other through the key constructor plus Update, then prints both.
 */
using System;
using Sellerix.Bundles.DAL.Models;

namespace Sellerix.Bundles.Example {
    public static class Program {
        public static void Main() {
            // The object initializer runs after the constructor, so Version is 3 before either
            // item reads it.
            var version = new BundleVersion(Guid.NewGuid(), 1765600000, "first release") { Version = 3 };

            var full = new BundleItem(1, "core", version.Version, "bundles/1/core.bin", 1765600000, "1a2b", "{}", version);
            var keyed = new BundleItem(2, "core", version.Version);
            keyed.Update("bundles/2/core.bin", 1765600100, "3c4d", "{}", version);

            // Only crc is passed by name, so the other optional arguments stay unset.
            keyed.Update(crc: "5e6f");

            foreach (var item in new[] { full, keyed }) {
                Console.WriteLine($"{item.Platform} {item.Name} v{item.Version} {item.FilePath} at {item.ChangedAt}, crc {item.Crc}: {item.BundleVersions.Reason}");
            }
        }
    }
}
