// The start: builds the game's one scene on the engine stand-in and plays it from commands read
// from standard input, one a line. Arguments: --stage N for test mode, else the more-games icons'
// URLs.
using System;

GameScene.Start(args);
string line;
while ((line = Console.ReadLine()) != null)
{
	Commands.Run(line);
}
