/*
 * Turns text printed by docker CLI commands into model objects, booleans or exceptions. Every
 * method except DetailNetwork and DetailVolume first calls Wrap, so permission and missing-command
 * errors become exceptions before any parsing. List commands are split into lines and then on
 * "::", which the modules' --format strings put between fields, so the field order in those
 * strings must match the indexes read here. Inspect output is a JSON array read with
 * Newtonsoft.Json. Output from commands that change state is matched against expected text, and
 * the method throws or returns false when it does not match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LinuxParser.Dockers.Models;
using LinuxParser.Extensions;
using Newtonsoft.Json;
using SupportLib.Extensions;

namespace LinuxParser.Dockers
{
    public class DockerParser : DockerParserBase
    {
        /// <summary>
        /// Expects one container per line as ID::Image::Names::Status::CreatedAt::Size, the order
        /// DockerContainerModule.Containers asks for. Text with no "::" anywhere, such as empty
        /// output, gives an empty list.
        /// </summary>
        public List<DockerContainer> Containers(string res)
        {
            Wrap(res);
            var result = new List<DockerContainer>();
            var lines = res.SplitLines();

            if (res.Contains("::"))
            {
                foreach(var line in lines)
                {
                    var parts = line.Split(new[] { "::" }, StringSplitOptions.None);
                    // Lines without any separator, such as a trailing blank line, are skipped.
                    if(parts.Length > 1)
                    {
                        var container = new DockerContainer
                                        {
                                            ContainerId = parts[0],
                                            Image = parts[1],
                                            Names = parts[2],
                                            Status = parts[3],
                                            CreatedAt = parts[4],
                                            Size = parts[5]
                                        };

                        result.Add(container);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Wrap runs outside the try, so its exceptions still reach the caller. Only the first
        /// element of the inspect array is returned. An empty array or any exception thrown while
        /// deserializing, including for output that is not JSON, gives null.
        /// </summary>
        public DockerContainerDetail ContainerDetail(string res)
        {
            Wrap(res);

            try
            {
                var containers = JsonConvert.DeserializeObject<DockerContainerDetail[]>(res);

                return containers.Length > 0 ? containers[0] : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Works like ContainerDetail, except that a deserialization failure returns an empty
        /// DockerImageDetail instead of null. An empty array still gives null.
        /// </summary>
        public DockerImageDetail DetailImage(string res)
        {
            Wrap(res);

            try
            {
                var images = JsonConvert.DeserializeObject<DockerImageDetail[]>(res);

                return images.Length > 0 ? images[0] : null;
            }
            catch (Exception)
            {
                return new DockerImageDetail();
            }
        }

        /// <summary>
        /// Does not call Wrap and passes the whole text to the ParseJson extension; DetailVolume
        /// does the same.
        /// </summary>
        public NetworkDetail DetailNetwork(string res)
        {
            return res.ParseJson<NetworkDetail>();
        }


        /// <summary>
        /// Fields are read as ID::Repository::Tag::Size::Digest::CreatedSince, the order used by
        /// DockerImageModule.List.
        /// </summary>
        public List<DockerImage> Images(string res)
        {
            Wrap(res);
            var result = new List<DockerImage>();
            var lines = res.SplitLines();

            if (res.Contains("::"))
            {
                foreach (var line in lines)
                {
                    var parts = line.Split(new[] { "::" }, StringSplitOptions.None);

                    if (parts.Length > 1)
                    {
                        var image = new DockerImage
                        {
                            Id = parts[0],
                            Repository = parts[1],
                            Tag = parts.Length > 1 ? parts[2] : "",
                            Size = parts.Length > 2 ? parts[3] : "",
                            Digest = parts.Length > 3 ? parts[4] : "",
                            CreatedSince = parts.Length > 4 ? parts[5] : "",
                        };

                        result.Add(image);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fields are read as Name::Description::IsOfficial::StarCount::IsAutomated. Each flag is
        /// true only when its column is exactly "[OK]". For example, "nginx::web
        /// server::[OK]::100::" gives IsOfficial true and IsAutomated false, because the last
        /// column is empty.
        /// </summary>
        public List<SearchItem> Search(string res)
        {
            Wrap(res);
            var result = new List<SearchItem>();
            var lines = res.SplitLines();

            if (res.Contains("::"))
            {
                foreach (var line in lines)
                {
                    var parts = line.Split(new[] { "::" }, StringSplitOptions.None);

                    if (parts.Length > 1)
                    {
                        var image = new SearchItem
                        {
                            Name = parts[0],
                            Description = parts[1],
                            IsOfficial = parts[2] == "[OK]" ? true : false,
                            StarCount = parts[3].ToInt(),
                            IsAutomated = parts[4] == "[OK]" ? true : false,
                        };

                        result.Add(image);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A pull counts as successful only when the output has at least two lines and one of them
        /// starts with either docker status message. Single-line output gives false even if that
        /// line matches.
        /// </summary>
        public bool GetImage(string res)
        {
            Wrap(res);
            var lines = res.SplitLines();

            if(lines.Length > 1)
            {
                if (lines.Any(w => w.StartsWith("Status: Image is up to date for") || w.StartsWith("Status: Downloaded newer image for")))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// docker stop prints back the argument it was given. Any other trimmed text, including an
        /// error message, throws StopContainerException carrying the output.
        /// </summary>
        public void ContainerStop(string res, string containerId)
        {
            Wrap(res);

            if (res.Trim() != containerId)
            {
                throw new Exceptions.StopContainerException(res);
            }
        }

        /// <summary>
        /// Only the running-container message, matched case-insensitively, becomes an exception;
        /// any other output returns normally.
        /// </summary>
        public void DeleteContainer(string res)
        {
            Console.WriteLine(res);

            Wrap(res);

            if (res.ToLower().Contains("you cannot remove a running container"))
            {
                throw new Exceptions.RemoveRunningContainerException("You cannot remove a running container");
            }
        }

        /// <summary>
        /// Throws a plain Exception unless the output equals the network name exactly, without the
        /// trimming that ContainerStop applies.
        /// </summary>
        public void DeleteNetwork(string result, string network)
        {
            Wrap(result);

            if (network != result)
                throw new Exception();
        }

        /// <summary>
        /// Uses the same two-line rule as GetImage, this time looking for a line that starts with
        /// "Deleted".
        /// </summary>
        public bool DeleteImage(string res)
        {
            Wrap(res);

            var lines = res.SplitLines();

            if (lines.Length > 1)
            {
                if (lines.Any(w => w.StartsWith("Deleted")))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For example, "Docker version 1.2.3, build abc" becomes "1.2.3, build abc".
        /// </summary>
        public string Version(string res)
        {
            Wrap(res);

            return res.Replace("Docker version", "").Trim();
        }

        /// <summary>
        /// Each line needs at least five fields (Name::Driver::Scope::Mountpoint::Labels); shorter
        /// lines are skipped. CreatedAt and Options stay unset.
        /// </summary>
        public IEnumerable<Volume> Volumes(string res)
        {
            Wrap(res);

            var result = new List<Volume>();
            var all = res.SplitLines();

            foreach(var line in all)
            {
                var parts = line.Split(new[] { "::" }, StringSplitOptions.None);
                if (parts.Length < 5)
                    continue;

                result.Add(new Volume
                {
                    Name = parts[0],
                    Driver = parts[1],
                    Scope = parts[2],
                    Mountpoint = parts[3],
                    Labels = parts[4],
                });
            }

            return result;
        }

        /// <summary>
        /// Each line needs the eight fields in DockerNetwork.Networks' order. Index 6 (Labels) is
        /// not copied, and CreatedAt comes from index 7.
        /// </summary>
        public IEnumerable<Network> Networks(string res)
        {
            Wrap(res);

            var result = new List<Network>();
            var all = res.SplitLines();

            foreach (var line in all)
            {
                var parts = line.Split(new[] { "::" }, StringSplitOptions.None);
                if (parts.Length < 8)
                    continue;

                result.Add(new Network
                {
                    Id = parts[0],
                    Name = parts[1],
                    Driver = parts[2],
                    Scope = parts[3],
                    IPv6 = parts[4],
                    Internal = parts[5],
                    CreatedAt = parts[7],
                });
            }

            return result;
        }

        public Volume DetailVolume(string res)
        {
            return res.ParseJson<Volume>();
        }

        /// <summary>
        /// Only the bad-credentials message throws UnauthorizedAccessException; any other reply
        /// returns normally.
        /// </summary>
        public void Login(string result)
        {
            Wrap(result);

            if(result.Contains("incorrect username or password"))
            {
                throw new UnauthorizedAccessException(result);
            }
        }

        /// <summary>
        /// Applies the same bad-credentials check as Login.
        /// </summary>
        public void Logout(string result)
        {
            Wrap(result);

            if (result.Contains("incorrect username or password"))
            {
                throw new UnauthorizedAccessException(result);
            }
        }
    }
}
