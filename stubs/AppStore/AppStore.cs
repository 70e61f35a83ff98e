// A plain stand-in for Apple's App Store, which the game reaches only through
// its own StoreKitController. It answers every purchase and restore unpaid;
// only a test may set PaysForTests to make it answer paid.
public static class AppStore {
	public static bool PaysForTests;

	// Whether the purchase was paid.
	public static bool Purchase(string productId, int quantity) {
		return PaysForTests;
	}

	// Whether the product was bought before.
	public static bool HasPurchased(string productId) {
		return PaysForTests;
	}
}
