/*
 * Runs an output-writing action. If that action is cancelled, the partly written output file is
 * deleted and the cancellation is passed on. Any other exception propagates and leaves the file in
 * place.
 */
using System;
using System.IO;

namespace Keyence.VlreFileConverter.Internals.StlFileIOLib.Exporter;

// キャンセル時のエラー処理
internal static class FileOutputCancelRecover
{
    /// <summary>
    /// 中断時には、アウトプットファイルを削除する
    /// </summary>
    /// <param name="outputFileAction">直接、outputのストリームにアクセスするAction</param>
    /// <param name="outputFilePath">アウトプットファイル</param>
    internal static void RecoverCancel(Action outputFileAction, string outputFilePath)
    {
        try
        {
            outputFileAction();
        }
        catch (OperationCanceledException e)
        {
            if (File.Exists(outputFilePath))
            {
                File.Delete(outputFilePath);
            }

            // A new exception is thrown with the original as its inner exception, so callers still
            // see a cancellation, now with the message "canceled".
            throw new OperationCanceledException("canceled", e);
        }
    }
}
