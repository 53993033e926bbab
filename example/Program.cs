// Starts the game and reads commands, one a line, until the game quits or the input ends.
using System;

var host = new GameHost();
Console.WriteLine(host.Screen());
string line;
while (!TJApp.quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Console.WriteLine(host.Execute(line));
}
