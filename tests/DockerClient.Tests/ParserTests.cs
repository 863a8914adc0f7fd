/*
 * Checks the parsers on fixed command output, with no server involved. DockerParser gets
 * "::"-separated docker --format lines and daemon error texts, while InformationParser, UserParser
 * and FindParser get system command output. PasswordTests implements ICommandExecutor itself and
 * passes itself to DockerLogin, Users and OpenSSL. It records the last command and standard input,
 * so the test can see where a password went.
 */
using System;
using System.Linq;
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Modules;
using LinuxParser.Dockers.Enums;
using LinuxParser.Exceptions;
using LinuxParser.openSsl;
using LinuxParser.os;
using LinuxParser.os.Parsers;
using Xunit;

namespace DockerClient.Tests
{
    public class DockerParserTests
    {
        private readonly DockerParser _parser = new DockerParser();

        [Fact]
        public void ContainersAndImagesFromFormatLines()
        {
            // Each line's fields are id, image, name, status text, creation time and size; "Up 2
            // hours" maps to Running and "Exited (0) 3 days ago" to Exited.
            var containers = _parser.Containers("a1b2::nginx:latest::web::Up 2 hours::2026-12-01 10:00:00 +0000 UTC::2B (virtual 187MB)\n"
                + "c3d4::alpine:3.18::job::Exited (0) 3 days ago::2026-11-30 09:00:00 +0000 UTC::0B");
            Assert.Equal(new[] { "web", "job" }, containers.Select(c => c.Names));
            Assert.Equal(ContainerStatus.Running, containers[0].ContainerStatus);
            Assert.Equal(ContainerStatus.Exited, containers[1].ContainerStatus);

            // The image fields are id, repository, tag, size, digest and age; CreatedSince keeps
            // the age text as given.
            var images = _parser.Images("f00d::nginx::latest::187MB::<none>::2 weeks ago");
            Assert.Equal("nginx", images.Single().Repository);
            Assert.Equal("2 weeks ago", images.Single().CreatedSince);
        }

        [Fact]
        public void SearchVolumesAndNetworksFromFormatLines()
        {
            // Search fields are name, description, official, stars and automated, with "[OK]"
            // marking a set flag: the first line is official, the second automated.
            var found = _parser.Search("nginx::Official build of Nginx.::[OK]::20000::\nbitnami/nginx::Bitnami image::::180::[OK]");
            Assert.True(found[0].IsOfficial);
            Assert.Equal(20000, found[0].StarCount);
            Assert.True(found[1].IsAutomated);

            // The mountpoint is the fourth field.
            var volume = _parser.Volumes("data::local::local::/var/lib/docker/volumes/data/_data::").Single();
            Assert.Equal("/var/lib/docker/volumes/data/_data", volume.Mountpoint);

            // The second line has too few fields and is skipped, which is why Single succeeds;
            // CreatedAt is the eighth field, after an empty seventh, and is kept as text.
            var networks = _parser.Networks("9f1::bridge::bridge::local::false::false::::2026-12-01 10:00:00 +0000 UTC\nshort::line").ToList();
            Assert.Equal("bridge", networks.Single().Name);
            Assert.Equal("2026-12-01 10:00:00 +0000 UTC", networks.Single().CreatedAt);
        }

        [Fact]
        public void ErrorsRaised()
        {
            // Each docker error text maps to its own exception type, and a socket permission error
            // raises AccessDeniedException even from the image parser.
            Assert.Throws<AccessDeniedException>(() => _parser.Images("Got permission denied while trying to connect to the Docker daemon socket"));
            Assert.Throws<RemoveRunningContainerException>(() => _parser.DeleteContainer("Error response from daemon: You cannot remove a running container a1b2. Stop the container before attempting removal or force remove"));
            Assert.Throws<UnauthorizedAccessException>(() => _parser.Login("Error response from daemon: Get \"http://127.0.0.1:5000/v2/\": unauthorized: incorrect username or password"));
            _parser.Login("Login Succeeded");
        }
    }

    /// <summary>
    /// Passwords go to the commands' standard input, not their command lines.
    /// </summary>
    public class PasswordTests : ICommandExecutor
    {
        /// <summary>
        /// These hold the last command and input, and each Execute call overwrites them.
        /// </summary>
        private string _command;
        private string _input;

        public string Execute(string command)
        {
            // The one-argument form records a null input.
            return Execute(command, null);
        }

        public string Execute(string command, string input)
        {
            (_command, _input) = (command, input);
            // Every command gets "Login Succeeded", the text that Login accepts without throwing
            // in ErrorsRaised.
            return "Login Succeeded";
        }

        [Fact]
        public void PasswordsAreWrittenToStandardInput()
        {
            new DockerLogin(this, new DockerParser()).Login("user", "s3cret", "127.0.0.1:5000");
            // User and host are single-quoted on the command line, and the password is the whole
            // standard input.
            Assert.Equal(("docker login -u 'user' --password-stdin '127.0.0.1:5000'", "s3cret"), (_command, _input));

            new Users(this).ChangePassword("user", "a\\b'c");
            // passwd receives the password twice, each followed by a newline, for the new-password
            // prompt and the retype prompt; the backslash and quote pass unchanged because
            // standard input needs no shell escaping.
            Assert.Equal(("sudo passwd 'user'", "a\\b'c\na\\b'c\n"), (_command, _input));

            new OpenSSL(this).PfxToPrivatePem("c.pfx", "key.pem", "s3cret");
            Assert.DoesNotContain("s3cret", _command);
            // Only the standard input carries the pfx password, ended by a newline.
            Assert.Equal("s3cret\n", _input);
        }
    }

    public class OsParserTests
    {
        [Fact]
        public void TotalFromCombinedOutput()
        {
            // Sections are separated by "--line--": the distribution description, the free table,
            // the df table, and the start time.
            var text = "Description:\tDebian GNU/Linux 12 (bookworm)\n--line--\n"
                + "               total        used        free      shared  buff/cache   available\n"
                + "Mem:         2000000     500000     1000000        1000      500000     1500000\n"
                + "Swap:              0           0           0\n--line--\n"
                + "Filesystem     1K-blocks    Used Available Use% Mounted on\n"
                + "/dev/sda1       1000000  400000    600000  40% /\n"
                + "overlay         5000000 1000000   4000000  20% /var/lib/docker/overlay2/x/merged\n--line--\n"
                + "2026-12-18 08:00:00\n";

            var info = new InformationParser().Total(text);

            Assert.Equal("Debian GNU/Linux 12 (bookworm)", info.Distributive);
            // free reports KiB, so 2000000 becomes 2000000 × 1024 bytes; Used is the "used" column
            // as given.
            Assert.Equal(2000000L * 1024, info.Memory.Total);
            Assert.Equal(500000L * 1024, info.Memory.Used);
            Assert.Equal(2, info.Volumes.Count());
            // Size equals only the root filesystem's 1000000 blocks × 1024, so the overlay mount
            // under /var/lib/docker adds nothing.
            Assert.Equal(1000000L * 1024, new InformationParser().DiskInfo(info.Volumes).Size);
            Assert.Equal(new DateTime(2026, 12, 18, 8, 0, 0), info.Started);
        }

        [Fact]
        public void UsersFromPasswd()
        {
            // The third line lacks the colon-separated fields and is dropped, leaving two users.
            var users = new UserParser().Users("root:x:0:0:root:/root:/bin/bash\ndockeruser:x:1000:1000:Docker User,,,:/home/dockeruser:/bin/bash\nbroken line");
            Assert.Equal(2, users.Count);
            // The full name is the whole fifth field, commas included.
            Assert.Equal("Docker User,,,", users[1].FullName);
            Assert.Equal("/home/dockeruser", users[1].HomeDirectory);
            Assert.Equal("/bin/bash", users[1].LoginShell);
        }

        [Fact]
        public void FindLine()
        {
            // The fields are mode, owner, group, size, two timestamps, a type letter and the path;
            // "f" means a file, and Name is the path's last segment.
            var file = new FindParser().List("-rw-r--r--::dockeruser::users::2048::2026-12-17 10:11:12.0000000000::2026-12-16 09:08:07.0000000000::f::/home/dockeruser/run.sh").Single();
            Assert.False(file.IsFolder);
            Assert.Equal("run.sh", file.Name);
            Assert.Equal(2048, file.Size);
            // 2048 bytes display as "2 KB".
            Assert.Equal("2 KB", file.GetSize);
            // LastEdit comes from the second timestamp, the sixth field.
            Assert.Equal(new DateTime(2026, 12, 16, 9, 8, 7), file.LastEdit);
            // find's permission error raises AccessDeniedException rather than returning an empty
            // list.
            Assert.Throws<AccessDeniedException>(() => new FindParser().List("find: '/root': Permission denied"));
        }
    }
}
