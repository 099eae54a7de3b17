// Stand-in for dotless, the .NET LESS compiler, which no registry serves: it hands the LESS to
// the npm package less through Node (lessc on the PATH) and returns the CSS lessc prints.
using System;
using System.Diagnostics;

namespace dotless.Core
{
    public static class Less
    {
        public static string Parse(string less)
        {
            var start = new ProcessStartInfo("lessc", "-")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(less);
                process.StandardInput.Close();
                var error = process.StandardError.ReadToEndAsync();
                var css = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("lessc failed: " + error.Result);
                }
                return css;
            }
        }
    }
}
