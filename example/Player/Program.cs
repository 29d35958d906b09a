// The host's part: hands the game's scenes to the stand-in player and runs it on standard input.
UnityEngine.Player.Play(DtH_Scenes.sScenes, DtH_Scenes.Build, args, System.Console.In);
