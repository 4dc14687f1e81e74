/*
 * Add-on that rotates rectangle ads between a pool of trap rectangles and a pool of normal ones.
 * Init builds both pools. Each Show call advances a shared counter: every trapInterval-th call
 * shows the next trap rectangle, and all other calls show the next normal one. Enter resets the
 * counters and indexes, and Init must have run before Show or Hide.
 */
namespace Wellano.Xeno.Ads {
    public class TrapRectangle : IAddOn {
        private int numRectangleTraps;
        private int trapIndex;
        private int numRectangleNormals;
        private int normalIndex;
        private URectangle[] rectangleTraps;
        private URectangle[] rectangleNormals;
        private int trapInterval;
        private int showCount;

        public void Enter() {
            numRectangleTraps = 0;
            numRectangleNormals = 0;
            showCount = 0;
            trapIndex = 0;
            normalIndex = 0;
        }

        public void Exit() {
        }

        /// <summary>
        /// trapInterval, numRectangleTraps and numRectangleNormals are later used as modulo
        /// divisors, so each must be positive before Show is called.
        /// </summary>
        public void Init(int trapInterval, int numRectangleTraps, AdBannerPosition positionTrap, int numRectangleNormals, AdBannerPosition positionNormal) {
            this.trapInterval = trapInterval;
            this.numRectangleTraps = numRectangleTraps;
            this.numRectangleNormals = numRectangleNormals;
            rectangleTraps = new URectangle[numRectangleTraps];
            rectangleNormals = new URectangle[numRectangleNormals];
            for (int i = 0; i < numRectangleTraps; i++) {
                rectangleTraps[i] = CreateRectangle(positionTrap);
            }
            for (int i = 0; i < numRectangleNormals; i++) {
                rectangleNormals[i] = CreateRectangle(positionNormal);
            }
        }

        private URectangle CreateRectangle(AdBannerPosition position) {
            return new URectangleDev();
        }

        /// <summary>
        /// Example with trapInterval 3: after two shows, showCount is 2 and (2+1)%3 is 0, so the
        /// next Show will display a trap.
        /// </summary>
        public bool IsNextTrap {
            get {
                return (showCount + 1) % trapInterval == 0;
            }
        }

        /// <summary>
        /// Example with trapInterval 3: calls 1 and 2 show normal rectangles and return false, and
        /// call 3 shows a trap and returns true.
        /// </summary>
        public bool Show() {
            showCount++;
            var isTrap = (showCount % trapInterval == 0);
            if (isTrap) {
                ShowTrap();
                return isTrap;
            }
            ShowNormal();
            return isTrap;
        }

        public void ShowTrap() {
            // The index advances before showing, so with three traps the order is index 1, then 2,
            // then 0.
            trapIndex = (trapIndex + 1) % numRectangleTraps;
            rectangleTraps[trapIndex].Show();
        }

        public void ShowNormal() {
            normalIndex = (normalIndex + 1) % numRectangleNormals;
            rectangleNormals[normalIndex].Show();
        }

        public void Hide() {
            HideTrap();
            HideNormal();
        }

        /// <summary>
        /// Hides the trap at the current index, which is the one last shown, or index 0 if none has
        /// been shown since Enter.
        /// </summary>
        private void HideTrap() {
            rectangleTraps[trapIndex].Hide();
        }

        private void HideNormal() {
            rectangleNormals[normalIndex].Hide();
        }
    }
}
