using Elrevia.StarTeam.Diff;
using Xunit;

namespace Tests.StarTeam
{
    /// <summary>The diff engine's comparers on .NET sequences given through the facade's adapters.</summary>
    public class DiffAdapterTests
    {
        /// <summary>
        /// A minimal ByteSequence over an array, so the adapter reads exactly these bytes and this
        /// length.
        /// </summary>
        private sealed class Bytes : ByteSequence
        {
            private readonly byte[] data;

            public Bytes(params byte[] data)
            {
                this.data = data;
            }

            public byte ByteAt(int n) { return data[n]; }

            public int Length { get { return data.Length; } }
        }

        [Fact]
        public void BinaryCompareReadsDotNetByteSequences()
        {
            BinaryCompare compare = new BinaryCompare();
            Assert.True(compare.EqualObjects(new ByteSequenceAdapter(new Bytes(1, 200)), new ByteSequenceAdapter(new Bytes(1, 200))));
            // The sequences differ only in their last byte, and that byte is above 127.
            Assert.False(compare.EqualObjects(new ByteSequenceAdapter(new Bytes(1, 200)), new ByteSequenceAdapter(new Bytes(1, 201))));
        }
    }
}
