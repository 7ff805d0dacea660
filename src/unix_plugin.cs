/*
 * Exposes three bot commands, each of which runs a PHP script under /opt/gosbot/instance through
 * bash and returns that script's standard output. Each command method forwards to a helper that
 * quotes every argument with QuoteArgument and builds one command line. ExecuteBashCommand then
 * writes that line to bash's stdin and waits for it to finish.
 */
using System;
using System.Diagnostics;

using TS3AudioBot;
using TS3AudioBot.Audio;
using TS3AudioBot.CommandSystem;
using TS3AudioBot.Config;
using TS3AudioBot.Plugins;
using TS3AudioBot.Helper;
using TS3AudioBot.Localization;
using TS3AudioBot.ResourceFactories;

namespace AlvoRia
{
    [StaticPlugin]
    public static class unix_plugin
    {
        /// <summary>
        /// Blocks until bash exits. Only stdout is captured, so anything the script writes to
        /// stderr is not part of the returned string.
        /// </summary>
        public static string ExecuteBashCommand(string command)
        {
            using var proc = new Process {
                StartInfo = new ProcessStartInfo {
                    FileName = "/bin/bash",
                    Arguments = "-s",
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                }
            };

            proc.Start();
            proc.StandardInput.Write(command);
            // Closing stdin marks the end of the script so bash can finish; without it ReadToEnd
            // would never return.
            proc.StandardInput.Close();
            // Stdout is read to its end before waiting for the exit, so output larger than the pipe
            // buffer can't block the script.
            string output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();

            return output;
        }

        /// <summary>
        /// Single quotes make bash take the value literally, and each embedded quote becomes '\''
        /// (close, escaped quote, reopen). For example, it's becomes 'it'\''s'. A null value
        /// becomes '', an empty argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null)
                return "''";

            return "'" + value.Replace("'", "'\\''") + "'";
        }

        public static string instance_bot_create(
        string m_botID,
        string m_botadresse,
        string m_botName,
        string m_serverpw = null) 
        {
            // When no server password is given, an empty fourth argument is still passed, so the
            // script always receives four positional arguments.
            string ret = ExecuteBashCommand("php /opt/gosbot/instance/bot_create.php " + QuoteArgument(m_botID) + " " + QuoteArgument(m_botadresse) + " " + QuoteArgument(m_botName) + " " + QuoteArgument(m_serverpw) + " ");

            return ret;
        }

        public static string import_song_pwyw(
            string m_dataname,
            string m_yturl) 
        {
            string ret = ExecuteBashCommand("php /opt/gosbot/instance/import_pwyw.php " + QuoteArgument(m_dataname) + " " + QuoteArgument(m_yturl) + " ");

            return ret;
        }

        public static string delete_song(
            string m_dataname) 
        {
            string ret = ExecuteBashCommand("php /opt/gosbot/instance/media_delete.php " + QuoteArgument(m_dataname) + " ");

            return ret;
        }

        /// <summary>
        /// Each command method only forwards to its helper, so the script's output is what the
        /// command returns.
        /// </summary>
        [Command("alvoria botcreate")]
        public static string Command_instance_bot_create(string botID, string botadresse, string botName, string serverpw = null) => instance_bot_create(botID, botadresse, botName, serverpw);

        [Command("gosimport pwyw")]
        public static string Command_import_song_pwyw(string dataname, string yturl) => import_song_pwyw(dataname, yturl);

        [Command("alvoria song delete")]
        public static string Command_delete_song(string dataname) => delete_song(dataname);
    }
}
