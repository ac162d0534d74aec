/*
 * Downloads a URL to a file. Unless overwrite is set, it skips files that already exist and
 * deletes a partly written file when the download fails.
 */
using System;
using System.IO;
using System.Net;

namespace Nordafen.Common.Extensions
{
    /// <summary>
    /// Class with WebClient extension methods
    /// </summary>
    public static class WebClientExtensions
    {
        public static void DownloadFileCheck(this WebClient wc, string url, string file, bool overwrite = false)
        {
            if (!overwrite)
            {
                if (!File.Exists(file))
                {
                    try
                    {
                        wc.DownloadFile(url, file);
                    }
                    catch(System.Exception)
                    {
                        // Cleanup is attempted silently, so an error while deleting never hides
                        // the download error.
                        try
                        {
                            File.Delete(file);
                        }
                        catch(Exception)
                        {
                        }

                        // Rethrows the original download exception to the caller.
                        throw;
                    }
                }
            }

            else
            {
                // The overwrite path does no cleanup when the download fails.
                wc.DownloadFile(url, file);
            }
        }
    }

}
