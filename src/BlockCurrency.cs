public static class BlockCurrency
{
    public static int Balance
    {
        get { throw new System.NotImplementedException(); }
    }

    public static void Add(int amount)
    {
        throw new System.NotImplementedException();
    }

    public static void Remove(int amount)
    {
        throw new System.NotImplementedException();
    }
}
