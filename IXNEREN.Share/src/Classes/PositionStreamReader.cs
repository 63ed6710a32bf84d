/*
 * A StreamReader that counts calls to ReadLine, so a parser can report which line it is on.
 */
using System;
using System.IO;

namespace IXNEREN.Share.Classes {
    public class PositionStreamReader : StreamReader {
        public PositionStreamReader(Stream stream) : base(stream) {
            LineNumber = 0;
        }
        public PositionStreamReader(String path) : base(path) {
            LineNumber = 0;
        }

        public int LineNumber { get; set; }

        public override string ReadLine() {
            // The count also rises on the call that returns null at end of stream, and other read
            // methods leave it unchanged.
            LineNumber++;
            return base.ReadLine();
        }
    }
}
