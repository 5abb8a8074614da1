namespace AlreVia.Units
{
    public static class AlreVia
    {
    }
}
