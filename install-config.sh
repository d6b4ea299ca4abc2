#!/usr/bin/env bash
# Lays the program's settings where the code reads them: CommonApplicationData, which is
# /usr/share under Mono, and the data folders that config.xml names.
set -e
cd "$(dirname "$0")"
studio="/usr/share/Dorneza Software/DicomStudio"
install -D -m644 DICOMPrintStudio/config/config.xml "$studio/config.xml"
install -D -m644 DICOMPrintStudio/config/DicomConfig.xml "$studio/Dcmprint/configs/DicomConfig.xml"
install -m644 DICOMPrintStudio/config/printersCapacity.cfg DICOMPrintStudio/config/PrintJobArgs.txt \
  DICOMPrintStudio/config/PrintSCUArgs.txt "$studio/Dcmprint/configs/"
mkdir -p /var/lib/DICOMPS /var/lib/DICOMPSBACKUP

# The console DICOM print: its settings, the printer's capacities and the DICOM tools (the
# stand-ins of stubs/dcmtk, which hand on to Debian's dcmtk, gdcm and ImageMagick).
dcmprint="/usr/share/Dorneza Software/Dorneza Studio/Dcmprint"
mkdir -p "$dcmprint/configs" /var/lib/dcmprscp
install -m644 print/config/dcmPrint.config print/config/printersCapacity.cfg \
  print/config/PrintJobArgs.txt print/config/PrintSCUArgs.txt "$dcmprint/configs/"
install -m755 stubs/dcmtk/*.exe stubs/dcmtk/tool.sh "$dcmprint/"
# The program's DICOM print runs the same tools from its own Dcmprint folder.
install -m755 stubs/dcmtk/*.exe stubs/dcmtk/tool.sh "$studio/Dcmprint/"
