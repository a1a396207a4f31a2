using System;
using System.IO;
using UnityEngine;

public partial class GameSaveManager : Singleton<GameSaveManager>
{
}
