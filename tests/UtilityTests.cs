/*
 * Unit tests for the Wellano utility helpers: array extensions, date differences, enum flag
 * helpers, float comparison and rounding, a bounded queue, priority-ordered and plain events, and
 * MD5 hashing. Each test builds its own data; the private Bits enum and Args class are shared
 * fixtures.
 */
using System;
using System.Collections.Generic;
using Wellano;
using Wellano.Aegis;
using Xunit;

namespace Braver.Tests
{
    /// <summary>The framework's utilities.</summary>
    public class UtilityTests
    {
        /// <summary>
        /// A and B are distinct single bits, so A | B holds both and removing one leaves the other.
        /// </summary>
        [Flags]
        private enum Bits
        {
            None = 0,
            A = 1,
            B = 2,
        }

        /// <summary>
        /// Empty event payload, present only to fill the generic parameter of the event types.
        /// </summary>
        private class Args : EventArgs
        {
        }

        [Fact]
        public void ArrayExtensionsFindConvertReverseShuffleAndCheckEmptiness()
        {
            var numbers = new[] { 1, 2, 3, 4 };
            Assert.True(numbers.Contains(3));
            Assert.False(numbers.Contains(5));
            Assert.Equal(new[] { "1", "2", "3", "4" }, numbers.ConvertAll(n => n.ToString()));
            Assert.Equal(new List<int> { 1, 2, 3, 4 }, numbers.ToList());
            Assert.Equal(new[] { 4, 3, 2, 1 }, numbers.Reverse());
            // Shuffle's order is random, so the test sorts before asserting and checks only that
            // the same four values remain.
            numbers.Shuffle();
            Array.Sort(numbers);
            Assert.Equal(new[] { 1, 2, 3, 4 }, numbers);
            // Called in static form because a bare null has no array type to dispatch an extension
            // on.
            Assert.True(ArrayCondition.IsNullOrEmpty(null));
            Assert.True(new int[0].IsNullOrEmpty());
            Assert.False(numbers.IsNullOrEmpty());
        }

        [Fact]
        public void DateComparisonsCountWholeUnitsAndCalendarDays()
        {
            // The two times are 90 minutes apart across a year boundary: 5400 seconds, 90 minutes,
            // and 1.5 hours counted as 1 whole hour.
            var post = new DateTime(2025, 12, 31, 23, 0, 0);
            var now = new DateTime(2026, 1, 1, 0, 30, 0);
            Assert.Equal(5400, now.CompareSecond(post));
            Assert.Equal(90, now.CompareMinute(post));
            Assert.Equal(1, now.CompareHour(post));
            // Day, month and year each report 1 although less than a day passed, because a
            // calendar boundary lies between the two times.
            Assert.Equal(1, now.CompareDay(post));
            Assert.Equal(1, now.CompareMonth(post));
            Assert.Equal(1, now.CompareYear(post));
            // 91 minutes earlier is about -1.52 hours, and the expected -2 shows negative results
            // round down rather than toward zero.
            Assert.Equal(-2, post.CompareHour(now.AddMinutes(1)));
        }

        [Fact]
        public void EnumBitsAreAddedRemovedAndTested()
        {
            // bits is a local value, so the later assertions hold only if AddBit and RemoveBit
            // take it by reference.
            var bits = Bits.None;
            bits.AddBit(Bits.A);
            bits.AddBit(Bits.B);
            Assert.Equal(Bits.A | Bits.B, bits);
            bits.RemoveBit(Bits.A);
            Assert.Equal(Bits.B, bits);
            Assert.True(bits.HasBit<Bits>(Bits.B));
            Assert.False(bits.HasBit<Bits>(Bits.A));
        }

        [Fact]
        public void FloatsCompareWithinEpsilonAndRoundToSignificantFigures()
        {
            // A gap of 0.0005 counts as equal and a gap of 0.01 does not, so the tolerance lies
            // between them.
            Assert.True(1.0005f.SafeEquals(1f));
            Assert.False(1.01f.SafeEquals(1f));
            Assert.True(0f.IsZero());
            Assert.False(0.001f.IsZero());
            // 1234.5 at three significant figures is 1230; the last argument is the decimal
            // precision of the comparison.
            Assert.Equal(1230f, 1234.5f.RoundToSignificantFigures(3), 3);
            Assert.Equal(0.0457f, 0.045678f.RoundToSignificantFigures(3), 5);
            // Zero significant figures returns the input unchanged.
            Assert.Equal(12.34f, 12.34f.RoundToSignificantFigures(0));
        }

        [Fact]
        public void FixedSizeQueueDropsTheOldestPastItsSize()
        {
            var queue = new FixedSizeQueue<int>(2);
            queue.Enqueue(1);
            queue.Enqueue(2);
            // With capacity 2, the third value evicts 1, the oldest, leaving 2 at index 0.
            queue.Enqueue(3);
            Assert.Equal(2, queue.Count);
            Assert.Equal(2, queue[0]);
            Assert.Equal(3, queue[1]);
            // Changing Size clears the queue, so the count drops to 0.
            queue.Size = 5;
            Assert.Equal(0, queue.Count);
        }

        [Fact]
        public void EventsCallHandlersByPriorityUntilTheyUnsubscribe()
        {
            var calls = new List<string>();
            var priorityEvent = new PriorityEvent<Args>();
            priorityEvent.Subscribe((o, e) => calls.Add("low"), -1);
            var high = priorityEvent.Subscribe((o, e) => calls.Add("high"), 10);
            // The handler with no priority runs between the ones at 10 and -1, since handlers run
            // highest priority first.
            priorityEvent.Subscribe((o, e) => calls.Add("zero"));
            priorityEvent.Invoke(this, new Args());
            Assert.Equal(new[] { "high", "zero", "low" }, calls);

            high.Dispose();
            // A second Dispose is harmless and leaves the other handlers subscribed.
            high.Dispose();
            calls.Clear();
            priorityEvent.Invoke(this, new Args());
            Assert.Equal(new[] { "zero", "low" }, calls);

            var plainEvent = new Event<Args>();
            int count = 0;
            var subscription = plainEvent.Subscribe((o, e) => count++);
            plainEvent.Invoke(this, new Args());
            subscription.Dispose();
            plainEvent.Invoke(this, new Args());
            Assert.Equal(1, count);
        }

        [Fact]
        public void HashIsTheHexOfTheUtf8Md5()
        {
            Assert.Equal("5eb63bbbe01eeed093cb22bb8f5acdc3", Hash.ComputeMD5("hello world"));
            // The constant is only checked to have 32 characters, the same length as the digest
            // above.
            Assert.Equal(32, CoreDef.PP_KEY_FIRST_OPEN_DATE.Length);
        }
    }
}
