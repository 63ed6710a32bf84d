#!/bin/sh
# Remakes the device data of IXNEREN.Simuland4.Devices (see MakeDeviceData.cs): empties the generated .resx files, then twice
# builds DevicesIxneren and runs the generator under Mono (the MIOS default configurations are read
# through the DML files that the first pass embeds). Needs the .NET SDK and mono-complete (mcs).
set -e
cd "$(dirname "$0")/.."
bin=../artifacts/bin/DevicesIxneren/debug
for r in Resources/DeviceConfigs Resources/ModelDevices Resources/DmlFiles Devices_v4/XML/DeviceTemplates; do
  rm -rf src/$r
  head -6 src/Resources/CfgTree.resx > src/$r.resx
  echo "</root>" >> src/$r.resx
done
for pass in 1 2; do
  dotnet build src/DevicesIxneren.csproj -v q -nologo
  mcs -nowarn:618 -out:$bin/MakeDeviceData.exe -r:$bin/DevicesIxneren.dll -r:$bin/DeviceGenerator.dll \
    -r:$bin/ShareIxneren.dll tools/MakeDeviceData.cs
  mono $bin/MakeDeviceData.exe src
done
rm -f $bin/MakeDeviceData.exe
