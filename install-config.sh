#!/usr/bin/env bash
# Lays the program's settings where the code reads them: CommonApplicationData, which is
# /usr/share under Mono, and the data folders that config.xml names.
set -e
cd "$(dirname "$0")"
studio="/usr/share/Dorneza Software/DicomStudio"
install -D -m644 001_DICOMPrintStudio/config/config.xml "$studio/config.xml"
install -D -m644 001_DICOMPrintStudio/config/DicomConfig.xml "$studio/Dcmprint/configs/DicomConfig.xml"
mkdir -p /var/lib/DICOMPS /var/lib/DICOMPSBACKUP
