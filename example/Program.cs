// The console host: plays the Unity player's part (filled in by the host issue).
public static class Program
{
    public static void Main(string[] args) { }
}
