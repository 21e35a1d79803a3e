/*
 * Checks the port's framing rules and the library's number formats with no serial line: ports are
 * built but never opened. Frame turns text ending in LL into a full frame with CRLF and a matching
 * LRC, which ParseMessage then splits or rejects.
 */
using System.Text;
using FentaVia.MFPort;
using Xunit;

namespace C50User485.Tests
{
    // Rules that need no serial line: framing checks, address packing, number formats.
    public class RuleTests
    {
        static MFPort Port(bool ascii485)
        {
            var p = new MeterParameters.MeterParameters().PortHost;
            p.Ascii485 = ascii485;
            p.Ascii = !ascii485;
            return new MFPort(p);
        }

        static byte[] Frame(MFPort port, string text)
        {
            // text with "LL" where the LRC goes
            byte[] frame = Encoding.ASCII.GetBytes(text + "\r\n");
            string lrc = port.CalcLRC(frame);
            // LL sits just before \r\n, so the two LRC characters overwrite bytes Length-4 and
            // Length-3. The LRC is computed while LL is still there, which works because CalcLRC
            // leaves out the LRC and line-end bytes, as the sums below show.
            Encoding.ASCII.GetBytes(lrc, 0, 2, frame, frame.Length - 4);
            return frame;
        }

        [Fact]
        public void CalcLRC_is_the_twos_complement_of_the_byte_sum()
        {
            // Ascii485 leaves out the ':', Ascii sums from the first byte
            Assert.Equal("F9", Port(true).CalcLRC(Encoding.ASCII.GetBytes(":\x03\x04LL\r\n")));
            Assert.Equal("F9", Port(false).CalcLRC(Encoding.ASCII.GetBytes("\x03\x04LL\r\n")));
            Assert.Equal("00", Port(false).CalcLRC(Encoding.ASCII.GetBytes("@@@@LL\r\n")));
            // Ascii Modbus frames begin with ':' as Ascii485 ones do
            var modbus = new MeterParameters.MeterParameters().PortHost;
            modbus.Ascii485 = false;
            modbus.AsciiModbus = true;
            Assert.Equal("F9", new MFPort(modbus).CalcLRC(Encoding.ASCII.GetBytes(":\x03\x04LL\r\n")));
        }

        [Fact]
        public void ParseMessage_splits_an_Ascii485_reply()
        {
            MFPort port = Port(true);
            var e = port.ParseMessage(Frame(port, ":02Fsdc12.5,40,2048LL"));
            Assert.Equal("02", e.Address);
            Assert.Equal("Fsdc", e.Header);
            // The address is the two hex digits after the colon, and commas in the data come back
            // as semicolons.
            Assert.Equal("12.5;40;2048", e.Data);
        }

        [Fact]
        public void ParseMessage_splits_an_Ascii_reply()
        {
            MFPort port = Port(false);
            var e = port.ParseMessage(Frame(port, "Vern5.14LL"));
            Assert.Equal("Vern", e.Header);
            Assert.Equal("5.14", e.Data);
            Assert.Equal("", port.ParseMessage(Frame(port, "TestLL")).Data);
        }

        [Fact]
        public void ParseMessage_turns_a_bad_or_short_reply_into_ERRR()
        {
            MFPort port485 = Port(true);
            byte[] bad = Frame(port485, ":01TypeMeterLL");
            // Index 8 falls inside "Meter", so the stored LRC no longer matches. The second frame
            // holds only a three-letter header.
            bad[8] = (byte)'X';
            Assert.Equal("ERRR", port485.ParseMessage(bad).Header);
            Assert.Equal("ERRR", port485.ParseMessage(Encoding.ASCII.GetBytes(":01Typ00\r\n")).Header);

            MFPort port = Port(false);
            bad = Frame(port, "TypeMeterLL");
            // The Ascii frame has no colon or address, so here index 5 falls inside "Meter".
            bad[5] = (byte)'X';
            Assert.Equal("ERRR", port.ParseMessage(bad).Header);
            Assert.Equal("ERRR", port.ParseMessage(Encoding.ASCII.GetBytes("Typ\r\n")).Header);
        }

        [Fact]
        public void AddressHex_packs_the_decimal_node_address_in_two_hex_digits()
        {
            var p = new MeterParameters.MeterParameters().PortHost;
            Assert.Equal("01", p.AddressHex);
            p.Address = "10";
            Assert.Equal("0A", p.AddressHex);
            p.Address = "254";
            Assert.Equal("FE", p.AddressHex);
        }

        [Fact]
        public void MeterFormatter_picks_places_by_size_unless_given()
        {
            var lib = new CallBackLib.CallBackLib();
            // With -1, places are chosen so the text is five characters long including the point.
            // From 1000 up there are no places and a trailing point, 100 to 999.9 get one, 10 to
            // 99.99 two, and below 10 three. Given places are used as they are, and 0 gives no
            // point.
            Assert.Equal("1000.", lib.MeterFormatter("1000", -1));
            Assert.Equal("1234.", lib.MeterFormatter("1234.4", -1));
            Assert.Equal("100.0", lib.MeterFormatter("100", -1));
            Assert.Equal("999.9", lib.MeterFormatter("999.94", -1));
            Assert.Equal("10.00", lib.MeterFormatter("10", -1));
            Assert.Equal("99.99", lib.MeterFormatter("99.994", -1));
            Assert.Equal("9.999", lib.MeterFormatter("9.9994", -1));
            Assert.Equal("0.500", lib.MeterFormatter("0.5", -1));
            Assert.Equal("1234.40", lib.MeterFormatter("1234.4", 2));
            Assert.Equal("3", lib.MeterFormatter("3.2", 0));
        }
    }
}
