using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Lanceur Windows : la V5 est embarquée dans cet .exe (ressource intégrée).
/// À chaque lancement elle est extraite dans le dossier utilisateur, puis ouverte
/// en fenêtre dédiée (Edge --app) sans barre d'adresse ni signe navigateur.
/// </summary>
class Launcher
{
    [STAThread]
    static void Main()
    {
        try
        {
            string dossier = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "CodesMarocains");
            Directory.CreateDirectory(dossier);
            string fichier = Path.Combine(dossier, "Codes-marocains.html");

            // File.Create truncates any earlier copy, so each launch rewrites the page from the
            // embedded resource.
            using (Stream src = Assembly.GetExecutingAssembly().GetManifestResourceStream("app.html"))
            using (FileStream dst = File.Create(fichier))
            {
                src.CopyTo(dst);
            }

            string uri = new Uri(fichier).AbsoluteUri;

            // Fenêtre dédiée SANS barre d'adresse, sans cadre navigateur, sans menu :
            // l'application semble native, aucun signe de site web ou de navigateur.
            string[] edges = new string[] {
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                             @"Microsoft\Edge\Application\msedge.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                             @"Microsoft\Edge\Application\msedge.exe")
            };
            foreach (string edge in edges)
            {
                if (File.Exists(edge))
                {
                    // Returning stops at the first Edge found, so the default browser never opens
                    // a second window.
                    Process.Start(edge, "--app=\"" + uri + "\" --window-size=1280,860");
                    return;
                }
            }

            // À défaut : application par défaut du système (Chrome, Firefox, navigateur ancien…)
            ProcessStartInfo psi = new ProcessStartInfo(fichier);
            // Shell execution is required to open the .html file with its associated application.
            psi.UseShellExecute = true;
            Process.Start(psi);
        }
        catch (Exception ex)
        {
            // Any failure to extract or launch ends here.
            MessageBox.Show("Impossible d'ouvrir Codes marocains : " + ex.Message, "Codes marocains");
        }
    }
}
