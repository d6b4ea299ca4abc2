#!/usr/bin/env python3
"""Copies libOpenCvSharpExtern.so with the symbols of the image codecs it carries (libjpeg, libpng,
libtiff, zlib) made local and hidden. Exported, they clash with the system's copies that libgdiplus
loads into the same process: whichever comes first serves both, and the other crashes or fails.
Hidden, OpenCV binds to its own copies and libgdiplus to the system's.
Usage: hide_codec_symbols.py SOURCE DESTINATION"""
import re, struct, sys

HIDE = re.compile(rb'^(jpeg_|jinit_|jcopy_|jdiv_round_up|jround_up|jzero_far|jsimd_|png_|TIFF|_TIFF|tif_|'
                  rb'inflate|deflate|crc32|adler32|compress|uncompress|zlibVersion|zError|get_crc_table|gz)')

data = bytearray(open(sys.argv[1], 'rb').read())
shoff, = struct.unpack_from('<Q', data, 0x28)
shentsize, shnum = struct.unpack_from('<HH', data, 0x3A)
sections = [struct.unpack_from('<IIQQQQIIQQ', data, shoff + i * shentsize) for i in range(shnum)]
for name, kind, flags, addr, offset, size, link, info, align, entsize in sections:
    if kind != 11:  # SHT_DYNSYM
        continue
    strtab = sections[link][4]
    for pos in range(offset + entsize, offset + size, entsize):
        st_name, st_info, st_other, st_shndx = struct.unpack_from('<IBBH', data, pos)
        end = data.index(b'\0', strtab + st_name)
        if st_shndx != 0 and HIDE.match(bytes(data[strtab + st_name:end])):
            data[pos + 4] = st_info & 0x0F  # STB_LOCAL, same type
            data[pos + 5] = (st_other & ~3) | 2  # STV_HIDDEN
open(sys.argv[2], 'wb').write(data)
