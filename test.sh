set -e
dotnet build src
o=$(dotnet run --project stubs -- 0.75 0)
echo "$o"
echo "$o" | grep -q 'BoneMod called'
echo "$o" | grep -q 'defName = BoneAmount.*, value = 10,'
echo "$o" | grep -Eqx '0.75: Thing \{ def = ThingDef \{ defName = BoneItem \}, stackCount = [78] \}'
echo "$o" | grep -qx '0: '
