/*
 * Converts an input file into STL and STEP files in the given cache directory through the Keyence
 * converter library, then keeps both output paths for the properties.
 */
using System;
using System.IO;
using Keyence.VlreFileConverter;

namespace BralaLia
{
    public class VlreConverter
    {
        private string _stlFilePath;
        private string _stepFilePath;

        public string StlFilePath => _stlFilePath;
        public string StepFilePath => _stepFilePath;

        public void Convert(string input_path, string cache_path)
        {
            string fileWithoutExt = Path.GetFileNameWithoutExtension(input_path);
            string dirParent = Path.GetDirectoryName(input_path);
            
            // 引数で渡された cache_path に出力する
            string outputStlPath = Path.Combine(cache_path, fileWithoutExt + ".stl");
            // For input "in/part.x" and cache "out", this gives "out/part.step".
            string outputStepPath = Path.Combine(cache_path, fileWithoutExt + ".step");

            // dll経由で変換
            VlreFileConverter.Convert(input_path, outputStlPath, outputStepPath);

            // Set only after the conversion returns, so an exception keeps earlier paths.
            _stlFilePath = outputStlPath;
            _stepFilePath = outputStepPath;
        }
    }
}
