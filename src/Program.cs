/*
 * Runs a UDP listener on port 666 that moves an asterisk one cell on the console for each received
 * datagram. The constructor never leaves its receive loop. It decodes each payload as ASCII and
 * hands the text to direction, which maps w, s, a and d to up, down, left and right.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Net;

// UDP szerver

namespace UDP_11C_1_SERVER
{
    class Program
    {
        private UdpClient udpServer;
        /// <summary>
        /// Starts null; Receive fills it with the sender of each datagram.
        /// </summary>
        IPEndPoint client;

        // Inicializáló konstruktor
        Program()
        {
            udpServer = new UdpClient(666); // Elindítunk egy szervert, és megmondjuk hogy mely porton figyeljen
            client = null; // Szerver kliense

            while (true)
            {
                direction(Encoding.ASCII.GetString(udpServer.Receive(ref client)));
            }
        }

        private void direction(string d)
        {
            // Only a one-letter payload matches; "W" works after lowering, but "wd" is ignored.
            switch (d.ToLower())
            {
                case "w":
					try
					{
						// Blanks the old star, then backspaces onto its cell before moving.
						Console.Write(" \b"); // töröljük az ,,*'' előző pozícióját
						// Moving past the buffer edge throws; the empty catch drops it so
						// receiving continues.
						Console.CursorTop--;
						// Draws the star and backs up, leaving the cursor on it for the next move.
						Console.Write("*\b");
					}
					catch (Exception) { }
                    break;
                case "s":
					try
					{
						Console.Write(" \b"); // töröljük az ,,*'' előző pozícióját
						Console.CursorTop++;
						Console.Write("*\b");
					}
					catch (Exception) { }
                    break;
                case "a":
					try
					{
						Console.Write(" \b"); // töröljük az ,,*'' előző pozícióját
						Console.CursorLeft--;
						Console.Write("*\b");
					}
					catch (Exception) { }
                    break;
                case "d":
					try
					{
						Console.Write(" \b"); // töröljük az ,,*'' előző pozícióját
						Console.CursorLeft++;
						Console.Write("*\b");
					}
					catch (Exception) { }
					break;
                default:
					return;
            }
		}

        static void Main(string[] args)
        {
            new Program();
            
            Console.WriteLine("Nyomj egy gombot a kilépéshez...");
            Console.ReadKey();
        }
        
    }
    
}
