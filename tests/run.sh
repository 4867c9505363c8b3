#!/usr/bin/env bash
# The README's test command: builds the suite, then runs the test projects one after another (two windowed test hosts at
# once on a busy machine made Mono's native crashes more likely). A test host that ends in a native crash of Mono or of
# its libraries (a corrupted heap: windows drawn on two threads, see the README), or that hangs, aborts its run: that
# project is run again (at most five times in all), from a fresh profile. A failed test fails the run.
set -uo pipefail
cd "$(dirname "$0")/.."
# Several projects copy the same package files into the one bin folder at once; MSBuild's copy deletes its target
# first, so another project could find the file gone while it copied it on (MSB3030). Copy over it in place instead.
export MSBUILDCOPYWITHOUTDELETE=1
dotnet build Legislator.sln -nologo -v q "$@" || exit 1
status=0
for project in tests/*/*.csproj; do
  for attempt in 1 2 3 4 5; do
    log=$(mktemp)
    dotnet test "$project" --no-build --blame-hang-timeout 3m --blame-hang-dump-type none -nologo 2>&1 | tee "$log"
    rc=${PIPESTATUS[0]}
    aborted=$(grep -c "Test Run Aborted" "$log")
    rm -f "$log"
    if [ "$rc" -eq 0 ] || [ "$aborted" -eq 0 ] || [ "$attempt" -eq 5 ]; then break; fi
    echo "$project: the test host ended without finishing its run; it is run again"
    dotnet build "$project" -nologo -v q "$@" >/dev/null
  done
  [ "$rc" -eq 0 ] || status=1
done
exit $status
