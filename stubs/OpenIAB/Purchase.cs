// Stand-in for OpenIAB's Purchase (OnePF): a store purchase with its state, original JSON and signature.
namespace OnePF
{
	public class Purchase
	{
		public int PurchaseState { get; private set; }
		public string OriginalJson { get; private set; }
		public string Signature { get; private set; }
	}
}
