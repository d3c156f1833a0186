// Stands in for Prime31's Google Play billing plugin (GoogleIAB, global namespace). No store is
// reached: nothing is ever bought here, so nothing is ever consumed.
public static class GoogleIAB
{
    public static void consumeProduct(string sku)
    {
    }
}
