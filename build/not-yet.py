#!/usr/bin/env python3
"""Regenerates build/not-yet.txt: the src files that the app project leaves out because they don't compile yet.

Starts from an empty list, builds src/App.csproj, moves every file the compiler reports an error in onto the
list, and repeats until the build is green. Run it from the project's root: python3 build/not-yet.py
"""
import argparse, os, re, subprocess, sys

root = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
src = os.path.join(root, "src")
args = argparse.ArgumentParser(description="--list and --artifacts let a trial run leave the repo's list and outputs alone")
args.add_argument("--list", default=os.path.join(root, "build", "not-yet.txt"))
args.add_argument("--artifacts", default=None)
opts = args.parse_args()
listed = os.path.abspath(opts.list)
extra = [f"-p:NotYetList={listed}"] + (["--artifacts-path", opts.artifacts] if opts.artifacts else [])
error = re.compile(r"^(.*?\.cs)\(\d+,\d+\): error (\w+)", re.M)


def write(files):
    with open(listed, "w") as f:
        f.writelines(p + "\n" for p in sorted(files))


def main():
    first = subprocess.run(["dotnet", "build", os.path.join(src, "App.csproj"), "-v", "q", "-nologo"] + extra,
                           cwd=root, stdout=subprocess.PIPE, stderr=subprocess.STDOUT, text=True)  # restores, builds the stand-ins
    outside = [l for l in first.stdout.splitlines() if ": error " in l and not l.startswith(src + os.sep)
               and not re.match(r"^(?!/)", l)]
    if outside:
        sys.exit("the stand-ins don't build:\n" + "\n".join(sorted(set(outside))[:50]))
    out = set()
    write(out)
    while True:
        run = subprocess.run(["dotnet", "build", os.path.join(src, "App.csproj"), "--no-restore", "--no-dependencies",
                              "-v", "q", "-nologo", "-clp:NoSummary;ErrorsOnly"] + extra,
                             cwd=root, stdout=subprocess.PIPE, stderr=subprocess.STDOUT, text=True)
        bad = set()
        for path, _ in error.findall(run.stdout):
            full = os.path.realpath(os.path.join(src, path.strip()))
            if not full.startswith(src + os.sep):
                sys.exit("error outside src:\n" + run.stdout)
            bad.add(os.path.relpath(full, src).replace(os.sep, "/"))
        if run.returncode == 0:
            break
        if not bad - out:
            sys.exit("the build fails, but not in a src file:\n" + run.stdout)
        out |= bad
        write(out)
        print(f"{len(out)} files left out", flush=True)
    total = sum(len([f for f in fs if f.endswith(".cs")]) for d, _, fs in os.walk(src)
                if os.sep + "obj" not in d and os.sep + "bin" not in d)
    print(f"green: {total - len(out)} of {total} src files compile, {len(out)} left out")


if __name__ == "__main__":
    main()
