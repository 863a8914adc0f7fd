/*
 * Implements the file-repository interface over a command executor. Each operation is handed to
 * one small wrapper (cp, mkdir, rm, Find, mv, cat, echo) that builds and runs a single shell
 * command through the shared executor. Only List adds logic of its own, defaulting the path and
 * passing it through inherited helpers before listing.
 */
using System.Collections.Generic;
using FileViewer.Core;
using FileViewer.Core.Interfaces;
using FileViewer.Core.Models;

namespace LinuxParser.os
{
    public class FsRepository : BaseFileRepository, IFsRepository
    {
        private readonly cp _cp;
        private readonly mkdir _mkdir;
        private readonly rm _rm;
        private readonly Find _find;
        private readonly mv _mv;
        private readonly cat _cat;
        private readonly echo _echo;

        public FsRepository(ICommandExecutor executor)
        {
            _echo = new echo(executor);
            _find = new Find(executor);
            _rm = new rm(executor);
            _mkdir = new mkdir(executor);
            _cp = new cp(executor);
            _mv = new mv(executor);
            _cat = new cat(executor);

        }

        public void CopyFile(string from, string to)
        {
            _cp.CopyFile(from,to);
        }

        public void CopyFolder(string @from, string to)
        {
            _cp.CopyPath(from, to);
        }

        public void CreateDirectory(string path)
        {
            _mkdir.CreatePath(path);
        }

        public void DeleteFile(string path)
        {
            _rm.DeleteFile(path);
        }

        public void DeleteFolder(string path)
        {
            _rm.DeleteFolder(path);
        }

        public IEnumerable<FileModel> List(string path)
        {
            // A null path lists the home directory, kept as a bare ~ so the wrappers leave it
            // unquoted for the shell to expand.
            if (path == null)
                path = "~";
            
            // The listing uses the path returned by the inherited ChangePath, and Invoke receives
            // that same path before find runs.
            path = ChangePath(path);
            Invoke(path);

            return _find.List(path);
        }

        public void Move(string from, string to)
        {
            _mv.Move(from,to);
        }

        public string ReadAllText(string path)
        {
            return _cat.ReadFile(path);
        }

        public void WriteToFile(string path, string text)
        {
            _echo.WriteToFile(path,text);
        }
    }
}
