namespace ES_Exec
{
    static class Program
    {
        // ES-Exec <file.cml> <productID> <version>: local install; ES-Exec <file.cml>: network install.
        static int Main(string[] args)
        {
            if (args.Length != 1 && args.Length != 3)
                return 1;
            bool installed = args.Length == 3
                ? CmlInstaller.InstallLocal(args[0], args[1], args[2])
                : CmlInstaller.InstallNetwork(args[0]);
            return installed ? 0 : 1;
        }
    }
}
