/*
 * Flies a lander by polling a game server over HTTP. Main sends a start request to the base
 * address in the first argument, then loops forever sending status requests with the latest
 * landing id. PripojSeNaServer stores each parsed reply in the shared Modul and CisloPristani, and
 * Main reads the velocity to choose the next engine flag.
 */
using System;
using System.Net;
using System.IO;
using System.Drawing;

namespace AI
{
    class Program
    {
        private static bool StavMotoru = false;
        static int CisloPristani;
        static string Adresa = "";

        static void Main(string[] args)
        {
            Adresa = args[0];
            PripojSeNaServer(Adresa + "/start");
            while (true)
            {

                // The engine goes on only when Y velocity drops below -4.5 while it is off. The
                // request after that always switches it off again, so thrust comes in one-request
                // pulses.
                if (Modul.Rychlost.Y < -4.5 & StavMotoru == false)
                {
                    PripojSeNaServer(Adresa + "/stav?id=" + CisloPristani + "&nahoru=1");
                    StavMotoru = true;
                }
                else if (StavMotoru == true)
                {
                    PripojSeNaServer(Adresa + "/stav?id=" + CisloPristani + "&nahoru=0");
                    StavMotoru = false;
                }
                else
                {
                    PripojSeNaServer(Adresa + "/stav?id=" + CisloPristani);
                    StavMotoru = false;
                }
            }
        }
        private static Modul Modul = new Modul();

        public static void PripojSeNaServer(string adresa)
        {
            using WebResponse wr = WebRequest.Create(adresa).GetResponse();
            using StreamReader sr = new StreamReader(wr.GetResponseStream());
            string status = sr.ReadLine();
            // Either result word returns before any parsing, so Modul and the id keep their old
            // values.
            if (status == "Zdar!")
            {
                return;
            }
            else if (status == "Krach!")
            {
                return;
            }
            CisloPristani = int.Parse(status);
            // Dots become commas because the parsing uses the current culture's decimal separator.
            string[] poloha = sr.ReadLine().Replace('.', ',').Split(' ');
            string[] rychlost = sr.ReadLine().Replace('.', ',').Split(' ');
            double palivo = double.Parse(sr.ReadLine().Replace('.', ','));

            // Both coordinates are mirrored around 200, so a server x of 50 is stored as 150.
            Modul.Poloha = new PointF(200 - float.Parse(poloha[0]), 200 - float.Parse(poloha[1]));
            Modul.Rychlost = new PointF(float.Parse(rychlost[0]), float.Parse(rychlost[1]));
            Modul.Palivo = palivo;
        }
    }
    public class Modul
    {
        public PointF Poloha;
        public PointF Rychlost;
        public double Palivo;
    }
}
