// A plain stand-in for the app store's billing: unpaid, unless a test's own call sets answersPaid.
public static class AppStore
{
    public static bool answersPaid;

    public static bool Bill(string purchaseId)
    {
        return answersPaid;
    }
}
