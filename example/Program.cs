// The host: boots the stand-in engine on the scene named by the first argument and runs the rest
// as steps; "Exporter" runs the exporter's example instead.
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 0)
        {
            System.Console.WriteLine("usage: SCENE [\"pref KEY VALUE\"] [\"click NAME\"] [\"frames N\"] [\"show NAME\"] ... | Exporter");
            return;
        }
        if (args[0] == "Exporter")
        {
            Exporter.Run();
            return;
        }
        Host.Run(args);
    }
}
