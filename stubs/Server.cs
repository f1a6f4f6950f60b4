// Stand-in for the landing game's server: every answer is computed from the requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace Server
{
    class Program
    {
        static List<Pristani> Pristani = new List<Pristani>();

        static void Main(string[] args)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Posloucham na " + args[0]);
            while (true)
            {
                HttpListenerContext kontext = listener.GetContext();
                Pristani p;
                if (kontext.Request.Url.AbsolutePath == "/start")
                {
                    p = new Pristani();
                    Pristani.Add(p);
                    p.Cislo = Pristani.Count;
                }
                else
                {
                    p = Pristani[int.Parse(kontext.Request.QueryString["id"]) - 1];
                    string nahoru = kontext.Request.QueryString["nahoru"];
                    if (nahoru != null)
                    {
                        p.Motor = nahoru == "1";
                    }
                    if (p.Konec == null)
                    {
                        p.VY -= 0.1;
                        if (p.Motor && p.Palivo > 0)
                        {
                            p.VY += 0.3;
                            p.Palivo -= 1;
                        }
                        p.Y -= p.VY;
                        Console.WriteLine($"{p.Cislo}: y {p.Y:F2}, vy {p.VY:F2}, palivo {p.Palivo}");
                        if (p.Y >= 200)
                        {
                            p.Konec = p.VY > -5 ? "Zdar!" : "Krach!";
                            Console.WriteLine(p.Cislo + ": " + p.Konec);
                        }
                    }
                }
                string odpoved = p.Konec ?? p.Cislo + "\n" + p.X + " " + p.Y + "\n" + p.VX + " " + p.VY + "\n" + p.Palivo;
                kontext.Response.Close(Encoding.UTF8.GetBytes(odpoved + "\n"), true);
            }
        }
    }
    public class Pristani
    {
        public int Cislo;
        public double X = 100, Y = 50, VX, VY, Palivo = 100;
        public bool Motor;
        public string Konec;
    }
}
