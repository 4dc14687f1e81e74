/*
 * The ContentGame view the tutorial screen needs: live bullet and block lists, the player, and the
 * game camera.
 */
using System.Collections.Generic;
using Braver.ContentGame;
using Braver.ContentGame.Player;
using Wellano;
using UnityEngine;


namespace Braver.ScreenTutorial
{
  public interface IContentGame : ISemiSingletonPass
  {
    List<Bullet> Bullets { get; }

    List<GameObject> Blocks { get; }

    Player Player { get; }

    Camera CameraGame { get; }
  }
}
