/*
 * Static entry point that callers use to request an in-app review, with no instance needed.
 */
using UnityEngine;

namespace Wellano.Xeno.InAppReview {
    public static class InAppReview {
        public static void Request() {
        }
    }
}
