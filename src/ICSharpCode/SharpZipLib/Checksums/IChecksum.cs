/*
 * Contract for a running checksum that is fed bytes or byte ranges, read through Value and cleared
 * by Reset.
 */
namespace ICSharpCode.SharpZipLib.Checksums
{
    public interface IChecksum
    {
        long Value
        {
            get;
        }

        void Reset();

        void Update( int bval );

        void Update( byte[] buffer );

        void Update( byte[] buf, int off, int len );
    }
}
