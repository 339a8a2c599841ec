/*
 * Round-trips a ROM image through a file. Markers at the edges of all four areas must survive
 * WriteFile and ReadFileSilent, and a file of the wrong length must be refused without disturbing
 * data already loaded.
 */
using System.IO;
using Xunit;

namespace CE99.Tests
{
    public class RomDataTests
    {
        static CERomData NewImage()
        {
            return new CERomData(511, 3, 256, 26, 323);
        }

        [Fact]
        public void WrittenFileReadsBackAllFourAreasAndWrongLengthIsRefused()
        {
            CERomData rom = NewImage();
            // By the expected file length, 1023 and 322 are the last indexes of their areas, so a
            // short read or write would lose these markers.
            rom.m_bEeprom[1023] = 0x11;
            rom.m_bFlash[5] = 0x22;
            rom.m_bSGData[25] = 0x33;
            rom.m_bFiveTone[322] = 0x44;
            string path = Path.GetTempFileName();
            Assert.True(rom.WriteFile(path));
            Assert.Equal(1024 + 1024 + 26 + 323, new FileInfo(path).Length);

            CERomData back = NewImage();
            Assert.True(back.ReadFileSilent(path));
            Assert.Equal(rom.m_bEeprom, back.m_bEeprom);
            Assert.Equal(rom.m_bFlash, back.m_bFlash);
            Assert.Equal(rom.m_bSGData, back.m_bSGData);
            Assert.Equal(rom.m_bFiveTone, back.m_bFiveTone);

            File.WriteAllBytes(path, new byte[100]);
            Assert.False(back.ReadFileSilent(path));
            // The refused read must leave the earlier contents in place, so the five-tone marker
            // is still there.
            Assert.Equal(0x44, back.m_bFiveTone[322]);
            File.Delete(path);
        }
    }
}
