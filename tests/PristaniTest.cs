/*
 * Starts the server and the AI as separate dotnet processes and checks that the AI lands. The test
 * waits for the server's first output line, then points the AI at the same address. It then reads
 * server lines until one ends in "!", expects that line to report a successful landing for lander
 * 1, and kills both processes whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public class PristaniTest
{
    static Process Spust(string dll, string adresa)
    {
        // Redirecting standard output lets the test read the server's log lines.
        ProcessStartInfo info = new ProcessStartInfo("dotnet", dll + " " + adresa) { RedirectStandardOutput = true };
        info.Environment["LANG"] = "cs_CZ.UTF-8";
        return Process.Start(info);
    }

    [Fact]
    public async Task AutopilotPristane()
    {
        Process server = Spust("Server.dll", "http://127.0.0.1:8091/");
        Process ai = null;
        try
        {
            // Every read shares this 30-second token, so a silent server cancels the read and
            // fails the test instead of hanging it.
            CancellationToken limit = new CancellationTokenSource(TimeSpan.FromSeconds(30)).Token;
            Assert.StartsWith("Posloucham", await server.StandardOutput.ReadLineAsync(limit));
            ai = Spust("AI.dll", "http://127.0.0.1:8091");
            string radek;
            do
            {
                radek = await server.StandardOutput.ReadLineAsync(limit);
            }
            while (!radek.EndsWith("!"));
            Assert.Equal("1: Zdar!", radek);
            Assert.False(ai.HasExited);
        }
        finally
        {
            server.Kill();
            // ai is still null if a failure happens before the AI is started.
            ai?.Kill();
        }
    }
}
