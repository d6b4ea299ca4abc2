#!/usr/bin/env bash
# Stand-in for the DICOM tools of the Dcmprint folder (Windows builds of dcmtk, gdcm and
# ImageMagick): each NAME.exe beside this file runs `tool.sh DEBIAN_TOOL ARGS...`, which hands on
# to Debian's own tool. An argument that is a Windows path (here it starts with /) gets / for its
# \ and, holding a *, is expanded as the Windows tools expand it; other arguments stay as given.
tool="$1"
shift
args=()
for a in "$@"; do
  if [[ "$a" == /* ]]; then
    a="${a//\\//}"
    if [[ "$a" == *"*"* ]]; then
      for f in $a; do args+=("$f"); done
      continue
    fi
  fi
  args+=("$a")
done
exec "$tool" "${args[@]}"
