// Example caller of BralaLia, doing the host program's part: convert one .vlre into a cache folder
// and print the STL and STEP paths. Usage: BralaLiaExample.exe <input.vlre> <cache folder>
using System;
using System.IO;
using BralaLia;

internal static class Program
{
    private static void Main(string[] args)
    {
        Directory.CreateDirectory(args[1]);
        var converter = new VlreConverter();
        converter.Convert(args[0], args[1]);
        Console.WriteLine(converter.StlFilePath);
        Console.WriteLine(converter.StepFilePath);
    }
}
