// Starts the game at the init scene, then runs one typed command a line from standard input and
// prints the screen after each, until the input ends.
using System;

Host host = new Host();
Console.Write(host.Start());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.Write(host.Run(line));
}
