// Starts the game on the menu and plays standard input, a frame a line (see README.md).
using System;

Host.Start("playerprefs.txt");
string line;
while ((line = Console.ReadLine()) != null && Host.Step(line))
{
}
