// Stand-in for the Plugin.InAppBilling package: a store that answers unpaid, prices from catalogue.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType { InAppPurchase, Subscription }

    public enum PurchaseState { Purchased }

    public enum PurchaseError { AppStoreUnavailable, BillingUnavailable, PaymentInvalid, PaymentNotAllowed, UserCancelled }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error, string message = null)
            : base(message ?? error.ToString()) { PurchaseError = error; }

        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string LocalizedPrice { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string TransactionIdentifier { get; set; }
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null, string subOfferToken = null);
        Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier);
    }

    public static class CrossInAppBilling
    {
        public static bool IsSupported => true;

        public static IInAppBilling Current { get; set; } = new UnpaidStore();

        /// <summary>The store of this machine: it knows the catalogue's prices and never takes a payment.</summary>
        class UnpaidStore : IInAppBilling
        {
            /// <summary>
            /// Prices come from catalogue.json beside the app, not from the platform store as in
            /// the real plugin. Ids missing from it are left out of GetProductInfoAsync.
            /// </summary>
            static readonly Dictionary<string, string> Catalogue = JsonSerializer.Deserialize<Dictionary<string, string>>(
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));

            public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

            public Task DisconnectAsync() => Task.CompletedTask;

            public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
                => Task.FromResult(productIds.Where(Catalogue.ContainsKey)
                    .Select(id => new InAppBillingProduct { ProductId = id, LocalizedPrice = Catalogue[id] }));

            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
                => Task.FromResult(Enumerable.Empty<InAppBillingPurchase>());

            /// <summary>
            /// Unlike the real plugin, which opens the store's purchase flow, this returns null
            /// with no dialog, and GetPurchasesAsync never lists a purchase.
            /// </summary>
            public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null, string subOfferToken = null)
                => Task.FromResult<InAppBillingPurchase>(null);

            public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
                => Task.FromResult(transactionIdentifier.Select(id => (id, false)));
        }
    }
}
