/*
 * Version record keyed by Version, holding a user id, a creation value and a reason, whose Update
 * writes only the arguments that are given.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Sellerix.Bundles.DAL.Models {
    public class BundleVersion {
        [Key]
        public int Version { get; set; }

        public Guid UserId { get; set; }

        public int Created { get; set; }

        public string Reason { get; set; }

        public BundleVersion() { }

        public BundleVersion(Guid userId, int created, string reason) : this() {
            Update(userId, created, reason);
        }

        /// <summary>
        /// Nullable parameters let callers change any subset of fields. A null argument keeps the
        /// current value, but Guid.Empty or 0 is still written.
        /// </summary>
        public void Update(Guid? userId = null, int? created = null, string reason = null) {
            if (userId != null) {
                UserId = (Guid)userId;
            }

            if (created != null) {
                Created = (int)created;
            }

            if (reason != null) {
                Reason = reason;
            }
        }
    }
}
