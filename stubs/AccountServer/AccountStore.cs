// Stand-in for the account server (https://account.docvault.example): its data, seeded from
// data.json and kept in memory while it runs, and the rules of each API call on that data.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;
using FileInfo = UtopiaSharedClasses.Classes.FileInfo;

namespace AccountServer
{
    /// <summary>
    /// A refusal that the API answers with its status code and a UtopiaError body.
    /// </summary>
    public class ApiException : Exception
    {
        public int StatusCode { get; }

        public ApiException(int statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }
    }

    public class ClientApplicationData
    {
        public string Id { get; set; }
        public string Secret { get; set; }
    }

    public class UserData
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public long RoleID { get; set; }
    }

    public class Session
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public Role Role { get; set; }
    }

    public class PendingUpload
    {
        public string NodeID { get; set; }
        public string Comment { get; set; }
        public SortedDictionary<long, byte[]> Chunks { get; } = new SortedDictionary<long, byte[]>();
    }

    public class AccountStore
    {
        public const int TOKEN_LIFETIME_IN_SECONDS = 3600;

        public List<ClientApplicationData> ClientApplications { get; set; }
        public List<AccountSettings> AccountSettings { get; set; }
        public Dictionary<int, List<AccountFeature>> AccountFeatures { get; set; }
        public List<UserData> Users { get; set; }
        public List<Role> Roles { get; set; }
        public List<Node> Nodes { get; set; }
        public Dictionary<long, string> FileContents { get; set; }
        public Dictionary<string, string> FilePasswords { get; set; }
        public List<Permission> Permissions { get; set; }
        public Dictionary<string, string> QuickLinks { get; set; }

        [JsonIgnore]
        public Dictionary<long, byte[]> VersionBytes { get; } = new Dictionary<long, byte[]>();
        [JsonIgnore]
        public Dictionary<string, List<FileVersion>> Versions { get; } = new Dictionary<string, List<FileVersion>>();
        [JsonIgnore]
        public Dictionary<string, PendingUpload> Uploads { get; } = new Dictionary<string, PendingUpload>();
        [JsonIgnore]
        public List<Session> Sessions { get; } = new List<Session>();

        private readonly object _lock = new object();

        public static AccountStore Load(string dataFilePath)
        {
            var store = JsonConvert.DeserializeObject<AccountStore>(File.ReadAllText(dataFilePath));
            foreach (var node in store.Nodes.Where(i => i.FileInfo != null))
            {
                store.VersionBytes[node.FileInfo.Id] = System.Text.Encoding.UTF8.GetBytes(store.FileContents[node.FileInfo.Id]);
                store.Versions[node.Id] = new List<FileVersion> { new FileVersion { Id = node.FileInfo.Id, NodeId = long.Parse(node.Id), IsActive = true, Size = node.FileInfo.SizeInBytes } };
            }
            return store;
        }

        #region Authentication

        public bool IsClient(string id, string secret) => ClientApplications.Any(i => i.Id == id && i.Secret == secret);

        /// <summary>
        /// The password grant: a new session for the user, or null on a wrong name or password.
        /// </summary>
        public Session SignIn(string userName, string password)
        {
            lock (_lock)
            {
                var user = Users.FirstOrDefault(i => string.Equals(i.UserName, userName, StringComparison.OrdinalIgnoreCase) && i.Password == password);
                if (user == null)
                {
                    return null;
                }
                var session = new Session { AccessToken = NewToken(), RefreshToken = NewToken(), Role = Roles.Single(i => i.Id == user.RoleID) };
                Sessions.Add(session);
                return session;
            }
        }

        /// <summary>
        /// The refresh grant: the session gets a new access token; the old one stops working.
        /// </summary>
        public Session Refresh(string refreshToken)
        {
            lock (_lock)
            {
                var session = Sessions.FirstOrDefault(i => i.RefreshToken == refreshToken);
                if (session != null)
                {
                    session.AccessToken = NewToken();
                }
                return session;
            }
        }

        public Session FindSession(string accessToken)
        {
            lock (_lock)
            {
                return string.IsNullOrEmpty(accessToken) ? null : Sessions.FirstOrDefault(i => i.AccessToken == accessToken);
            }
        }

        public void SignOut(Session session)
        {
            lock (_lock)
            {
                Sessions.Remove(session);
            }
        }

        public AuthUser GetAuthUser(Session session) => new AuthUser
        {
            AccountID = session.Role.AccountID,
            UserID = session.Role.UserID ?? 0,
            AccessToken = Guid.Parse(session.AccessToken),
            RefreshToken = Guid.Parse(session.RefreshToken),
            UserType = session.Role.RoleType,
            DisplayName = session.Role.Name,
            UserRoles = new List<Role> { session.Role }
        };

        private static string NewToken() => Guid.NewGuid().ToString();

        #endregion

        #region Nodes

        public Node GetNode(Session session, string id)
        {
            lock (_lock)
            {
                return Nodes.FirstOrDefault(i => i.Id == id && i.AccountID == session.Role.AccountID)
                    ?? throw new ApiException(404, $"Node {id} was not found.");
            }
        }

        public List<Node> GetChildren(Session session, string id, int start, int count)
        {
            lock (_lock)
            {
                GetNode(session, id);
                return Nodes.Where(i => i.ParentID == id).OrderBy(i => long.Parse(i.Id)).Skip(start).Take(count).ToList();
            }
        }

        public List<Node> GetWorkspaces(Session session)
        {
            lock (_lock)
            {
                return Nodes.Where(i => i.ParentID == null && i.AccountID == session.Role.AccountID).ToList();
            }
        }

        public Node AddNode(Session session, Node node)
        {
            lock (_lock)
            {
                var parent = GetNode(session, node.ParentID);
                node.Id = (Nodes.Max(i => long.Parse(i.Id)) + 1).ToString();
                node.AccountID = session.Role.AccountID;
                node.CreatedBy = session.Role.Name;
                node.CreatedOn = node.ModifiedOn = DateTime.UtcNow;
                parent.HasChildren = true;
                Nodes.Add(node);
                return node;
            }
        }

        #endregion

        #region Files

        /// <summary>
        /// Check-out marks the file as held by the caller's role; check-in frees it. A file held by
        /// another role is refused.
        /// </summary>
        public Node CheckInOut(Session session, FileCheckInOutOperation operation)
        {
            lock (_lock)
            {
                var node = GetFile(session, operation.NodeID.ToString());
                RefuseIfHeldByAnotherRole(session, node);
                var checkingOut = operation.Operation == CheckInOutOperationEnum.CheckOut;
                node.CheckoutInfo = checkingOut ? new CheckoutInfo { NodeId = operation.NodeID, CheckedOutByRoleID = session.Role.Id, CheckedOutOn = DateTime.UtcNow } : null;
                node.FileInfo.CheckedOutByRoleID = checkingOut ? session.Role.Id : null;
                return node;
            }
        }

        public List<CheckedOutFile> GetCheckedOutFiles(Session session)
        {
            lock (_lock)
            {
                return Nodes.Where(i => i.CheckoutInfo?.CheckedOutByRoleID == session.Role.Id)
                    .Select(i => new CheckedOutFile { Node = i, CheckedOutBy = session.Role.Name, CheckedOutOn = i.CheckoutInfo.CheckedOutOn })
                    .ToList();
            }
        }

        public bool HasPassword(Session session, string id)
        {
            GetFile(session, id);
            return FilePasswords.ContainsKey(id);
        }

        /// <summary>
        /// The bytes of the given version, the current one by default; a protected file needs its
        /// password.
        /// </summary>
        public byte[] Download(Session session, string id, string password, long? fileVersionId)
        {
            lock (_lock)
            {
                var node = GetFile(session, id);
                if (FilePasswords.TryGetValue(id, out var filePassword) && filePassword != password)
                {
                    throw new ApiException(409, $"The password for {node.Name} is incorrect.");
                }
                var versionId = fileVersionId ?? node.FileInfo.Id;
                if (!Versions[id].Any(i => i.Id == versionId))
                {
                    throw new ApiException(404, $"Version {versionId} of {node.Name} was not found.");
                }
                return VersionBytes[versionId];
            }
        }

        /// <summary>
        /// A zip of the nodes, folders with everything below them; protected files are left out.
        /// </summary>
        public byte[] DownloadZip(Session session, IEnumerable<string> ids)
        {
            lock (_lock)
            {
                using (var zipStream = new MemoryStream())
                {
                    using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Create))
                    {
                        foreach (var id in ids)
                        {
                            AddToZip(archive, GetNode(session, id), "");
                        }
                    }
                    return zipStream.ToArray();
                }
            }
        }

        private void AddToZip(ZipArchive archive, Node node, string folder)
        {
            if (node.FileInfo != null)
            {
                if (!FilePasswords.ContainsKey(node.Id))
                {
                    using (var entryStream = archive.CreateEntry(folder + node.Name).Open())
                    {
                        entryStream.Write(VersionBytes[node.FileInfo.Id]);
                    }
                }
                return;
            }
            foreach (var child in Nodes.Where(i => i.ParentID == node.Id))
            {
                AddToZip(archive, child, folder + node.Name + "/");
            }
        }

        public List<UploadFileResponse> RequestUploads(Session session, List<UploadRequest> requests)
        {
            lock (_lock)
            {
                return requests.Select(request =>
                {
                    var node = GetFile(session, request.NodeID);
                    RefuseIfHeldByAnotherRole(session, node);
                    var uploadIdentifier = Guid.NewGuid().ToString();
                    Uploads[uploadIdentifier] = new PendingUpload { NodeID = node.Id, Comment = request.Comment };
                    return new UploadFileResponse { NodeID = node.Id, UploadIdentifier = uploadIdentifier, SizeInBytes = request.Length, Name = node.Name };
                }).ToList();
            }
        }

        /// <summary>
        /// Stores a chunk at its index; the complete call joins the chunks into the node's new
        /// version.
        /// </summary>
        public void UploadChunk(Session session, string id, string uploadIdentifier, long index, bool complete, byte[] chunk)
        {
            lock (_lock)
            {
                var node = GetFile(session, id);
                if (!Uploads.TryGetValue(uploadIdentifier, out var upload) || upload.NodeID != id)
                {
                    throw new ApiException(404, $"Upload {uploadIdentifier} was not found.");
                }
                if (!complete)
                {
                    upload.Chunks[index] = chunk;
                    return;
                }
                Uploads.Remove(uploadIdentifier);
                var bytes = upload.Chunks.Values.SelectMany(i => i).ToArray();
                var versionId = VersionBytes.Keys.Max() + 1;
                VersionBytes[versionId] = bytes;
                foreach (var version in Versions[id])
                {
                    version.IsActive = false;
                }
                Versions[id].Add(new FileVersion
                {
                    Id = versionId,
                    NodeId = long.Parse(id),
                    IsActive = true,
                    CreatedByUserId = session.Role.UserID ?? 0,
                    CreatedByUser = session.Role.Name,
                    CreatedOn = DateTime.UtcNow,
                    Size = bytes.Length,
                    NodeComment = string.IsNullOrEmpty(upload.Comment) ? null : new NodeComment { NodeID = long.Parse(id), AccountID = node.AccountID, Text = upload.Comment }
                });
                node.FileInfo = new FileInfo
                {
                    Id = versionId,
                    FileExtension = node.FileInfo.FileExtension,
                    SizeInBytes = bytes.Length,
                    CreatedOn = DateTime.UtcNow,
                    UploadSuccessful = true,
                    CheckedOutByRoleID = node.FileInfo.CheckedOutByRoleID
                };
                node.Size = bytes.Length;
                node.ModifiedOn = DateTime.UtcNow;
            }
        }

        public void AbandonUpload(Session session, string id, string uploadIdentifier)
        {
            lock (_lock)
            {
                GetFile(session, id);
                if (!Uploads.Remove(uploadIdentifier))
                {
                    throw new ApiException(404, $"Upload {uploadIdentifier} was not found.");
                }
            }
        }

        private Node GetFile(Session session, string id)
        {
            var node = GetNode(session, id);
            return node.FileInfo != null ? node : throw new ApiException(409, $"{node.Name} is not a file.");
        }

        private void RefuseIfHeldByAnotherRole(Session session, Node node)
        {
            if (node.FileInfo.CheckedOutByRoleID.HasValue && node.FileInfo.CheckedOutByRoleID != session.Role.Id)
            {
                throw new ApiException(409, $"{node.Name} is checked out by another user.");
            }
        }

        #endregion

        #region Permissions and roles

        public List<Permission> GetPermissions(Session session, long nodeID)
        {
            lock (_lock)
            {
                GetNode(session, nodeID.ToString());
                return Permissions.Where(i => i.NodeID == nodeID).ToList();
            }
        }

        public Permission AddPermission(Session session, Permission permission)
        {
            lock (_lock)
            {
                GetNode(session, permission.NodeID.ToString());
                GetRole(session, permission.RoleID ?? 0);
                permission.Id = Permissions.Select(i => i.Id).DefaultIfEmpty().Max() + 1;
                permission.CreatedBy = session.Role.Name;
                permission.CreatedOn = DateTime.UtcNow;
                Permissions.Add(permission);
                return permission;
            }
        }

        public Role GetRole(Session session, long id)
        {
            lock (_lock)
            {
                return Roles.FirstOrDefault(i => i.Id == id && i.AccountID == session.Role.AccountID)
                    ?? throw new ApiException(404, $"Role {id} was not found.");
            }
        }

        public List<Role> QueryRoles(Session session, int accountId, IEnumerable<RoleEnum> roleTypes)
        {
            lock (_lock)
            {
                return Roles.Where(i => i.AccountID == accountId && accountId == session.Role.AccountID && roleTypes.Contains(i.RoleType)).ToList();
            }
        }

        /// <summary>
        /// A role found by its id, or else by its name.
        /// </summary>
        public Role FindRole(Session session, Role role)
        {
            lock (_lock)
            {
                return Roles.FirstOrDefault(i => i.AccountID == session.Role.AccountID && (role.Id != 0 ? i.Id == role.Id : i.Name == role.Name));
            }
        }

        public Role AddRole(Session session, Role role)
        {
            lock (_lock)
            {
                if (string.IsNullOrEmpty(role.Name) || Roles.Any(i => i.AccountID == session.Role.AccountID && i.Name == role.Name))
                {
                    throw new ApiException(409, $"A role named \"{role.Name}\" cannot be added.");
                }
                role.Id = Roles.Max(i => i.Id) + 1;
                role.AccountID = session.Role.AccountID;
                Roles.Add(role);
                return role;
            }
        }

        #endregion
    }
}
