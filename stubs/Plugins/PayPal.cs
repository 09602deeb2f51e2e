// Stand-in for the PayPal.Forms package: the payment sheet is always cancelled here, nothing is paid.
using System.Threading.Tasks;
using PayPal.Forms.Abstractions;

namespace PayPal.Forms.Abstractions
{
    public enum PayPalStatus { Cancelled, Error, Successful }

    public enum PaymentIntent { Sale, Order }

    public class PayPalItem
    {
        public PayPalItem(string name, decimal price, string currency)
        {
            Name = name;
            Price = price;
            Currency = currency;
        }

        public string Name { get; }
        public decimal Price { get; }
        public string Currency { get; }
    }

    public class ShippingAddress { }

    public class Response { public string Id { get; set; } }

    public class ServerResponse { public Response Response { get; set; } }

    public class PaymentResult
    {
        public PaymentResult(PayPalStatus status) { Status = status; }
        public PayPalStatus Status { get; }
        public ServerResponse ServerResponse { get; set; }
    }

    public interface IPayPalManager
    {
        Task<PaymentResult> Buy(PayPalItem item, decimal tax, ShippingAddress address = null, PaymentIntent intent = PaymentIntent.Sale);
    }
}

namespace PayPal.Forms
{
    public static class CrossPayPalManager
    {
        public static IPayPalManager Current { get; set; } = new CancelledPayPal();

        class CancelledPayPal : IPayPalManager
        {
            /// <summary>
            /// The real manager shows PayPal's payment sheet. This one shows nothing and reports
            /// Cancelled for every item, leaving ServerResponse null.
            /// </summary>
            public Task<PaymentResult> Buy(PayPalItem item, decimal tax, ShippingAddress address = null, PaymentIntent intent = PaymentIntent.Sale)
                => Task.FromResult(new PaymentResult(PayPalStatus.Cancelled));
        }
    }
}
