// The program's start: does Unity's part. Filled in as the game's parts join the build.
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
