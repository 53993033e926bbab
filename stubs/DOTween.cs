// Stand-in for DOTween, which cannot be had here: the one tween the game starts, moving a transform's
// local y linearly as the engine stand-in runs frames in scaled time.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float startValue = target.localPosition.y;
            float elapsed = 0;
            Engine.AddTween(deltaTime =>
            {
                elapsed = Math.Min(elapsed + deltaTime, duration);
                float y = startValue + (endValue - startValue) * (duration > 0 ? elapsed / duration : 1);
                target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z);
                return elapsed < duration;
            });
        }
    }
}
