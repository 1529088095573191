#!/usr/bin/env python3
"""Stand-in for the device's scan to FTP: files a given PDF into the FTP folder (the ftpDir
setting of src/web.config) as <document name>.pdf.

Usage: scan.py <file.pdf> <document name>
"""
import os
import shutil
import sys
import xml.etree.ElementTree as ET

root = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
settings = ET.parse(os.path.join(root, "src", "web.config")).getroot().find("appSettings")
ftp_dir = next(e.get("value") for e in settings if e.get("key") == "ftpDir").replace("\\", "/")
target = os.path.join(ftp_dir, sys.argv[2] + ".pdf")
os.makedirs(ftp_dir, exist_ok=True)
shutil.copyfile(sys.argv[1], target + ".part")
os.replace(target + ".part", target)
print(target)
