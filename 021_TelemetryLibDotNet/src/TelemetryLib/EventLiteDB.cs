/*
 * Stores analytics events in a password-protected LiteDB file and hands them out in batches for
 * sending. Each public member takes a machine-wide named mutex, opens a fresh connection, works on
 * the "Events" collection and disposes the connection before releasing the mutex, so threads and
 * processes sharing the file do not interleave. Events move from pending to picked up when
 * ReadData returns them, and the caller then either deletes them with DeleteEvents or returns them
 * to pending with ResetPickedUpFlag. When the mutex cannot be taken within a minute, members give
 * up and return a fallback value instead of throwing.
 */
using LiteDB;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using TelemetryLib_DotNet;
using TelemetryLib_DotNet.Helper;
using TelemetryLib_DotNet.Models;

namespace TelemetryLib
{
    using System.IO;
    using static Utilities;
    using static ClientStorageHelper;
    
    public static class EventLiteDB
    {
        private static string dbName = null;
        private static bool dbFileExists = false;
        /// <summary>
        /// A named mutex is visible to every process on the machine, so it serializes access across
        /// processes as well as threads; false means the creating thread does not own it at first.
        /// </summary>
        private static Mutex mutex = new Mutex(false, "Mutex_TelemetryLib");

        static EventLiteDB()
        {
            string clientDirPath = ClientStorageHelper.ClientDirPath;

            // Without a client directory the file is placed next to the executing assembly,
            // otherwise in the client directory, in both cases named Events.db.
            if (string.IsNullOrWhiteSpace(clientDirPath))
            {
                dbName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Events.db");
            }
            else
            {
                dbName = Path.Combine(clientDirPath, "Events.db");
            }

            dbFileExists = File.Exists(dbName);
        }

        /// <summary>
        /// Opens the database with the stored password. For LiteDB error codes 216 and 217 the file
        /// is deleted and opening is retried once, so the stored events are lost; an exception from
        /// that retry propagates, and any other LiteException leaves the result null.
        /// </summary>
        private static LiteDatabase CreateConnection()
        {
            LiteDatabase dbConnection = null;

            string pwd = DatabasePassword;
            try
            {
                dbConnection = new LiteDatabase("Filename=" + dbName + ";Password=" + pwd);
            }
            catch (LiteException liteException)
            {
                if (liteException.ErrorCode == 216 || liteException.ErrorCode == 217)
                {
                    DeleteDatabaseFile();
                    dbConnection = new LiteDatabase("Filename=" + dbName + ";Password=" + pwd);
                }
            }

            return dbConnection;
        }

        /// <summary>
        /// Deletes only when the file existed at type load, as recorded by dbFileExists. Failures
        /// are just logged, so the retry in CreateConnection can still meet the same file; logging
        /// is waited on with Wait because this method is synchronous.
        /// </summary>
        private static void DeleteDatabaseFile()
        {
            try
            {
                if (dbFileExists)
                {
                    File.Delete(dbName);
                    Logger?.Information("Database file deleted successfully.").Wait();
                }
            }
            catch (Exception ex)
            {
                Logger?.Information("Couldn't delete the database file. Error : " + ex?.Message).Wait();
            }
        }

        private static ILiteCollection<EventModel> GetEventModelCollection(LiteDatabase dbConnection)
        {
            // ObjectId auto-ids give each inserted model a new Id, and the EventDate index serves
            // the date ordering in GetFirstEventVersion.
            ILiteCollection<EventModel> eventCollection = dbConnection.GetCollection<EventModel>("Events", BsonAutoId.ObjectId);
            eventCollection.EnsureIndex(x => x.EventDate);

            return eventCollection;
        }

        /// <summary>
        /// Waits up to 60000 ms, one minute, for the mutex. An AbandonedMutexException means the
        /// previous owner ended without releasing it, yet this thread now owns it, so it counts as
        /// taken and must be released later.
        /// </summary>
        private static bool LockMutex()
        {
            bool lockTaken = false;

            try
            {
                lockTaken = mutex.WaitOne(60000);
            }
            catch (AbandonedMutexException)
            {
                lockTaken = true;
            }

            return lockTaken;
        }

        public static void InsertEvent(AnalyticsEvent eventObj)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken is set before any work so the finally block releases the mutex only
                // when this call owns it; on a timeout the event is dropped without an error.
                if (!(lockTaken = LockMutex()))
                {
                    return;
                }

                using (LiteDatabase dbConnection = CreateConnection())
                {
                    var eventCollection = GetEventModelCollection(dbConnection);

                    EventModel eventModel = new EventModel(eventObj);
                    eventCollection.Insert(eventModel);

                    eventModel = null;
                }
            }
            finally
            {
                if (lockTaken) mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Counts every stored event, sent or not, and returns -1 when the mutex is not obtained.
        /// </summary>
        public static double AllEventCount
        {
            get
            {
                double count = -1;

                bool lockTaken = false;
                try
                {
                    if (!(lockTaken = LockMutex()))
                    {
                        return count;
                    }

                    using (LiteDatabase dbConnection = CreateConnection())
                    {
                        count = GetEventModelCollection(dbConnection).Query().Count();
                    }
                }
                finally
                {
                    if (lockTaken) mutex.ReleaseMutex();
                }

                return count;
            }
        }

        /// <summary>
        /// Counts events not yet sent, whether picked up or not, again -1 when the lock times out.
        /// </summary>
        public static double UnSentEventCount
        {
            get
            {
                double count = -1;

                bool lockTaken = false;
                try
                {
                    if (!(lockTaken = LockMutex()))
                    {
                        return count;
                    }

                    using (LiteDatabase dbConnection = CreateConnection())
                    {
                        count = GetEventModelCollection(dbConnection).Query().Where(x => x.Sent == false).Count();
                    }
                }
                finally
                {
                    if (lockTaken) mutex.ReleaseMutex();
                }

                return count;
            }
        }
       /// <summary>
       /// Looks at pending events, those neither sent nor picked up, and reports whether they carry
       /// more than one distinct Version: versions 1.0, 1.0 and 2.0 give a count of 2 and so true.
       /// If the mutex times out it answers true.
       /// </summary>
       public static async Task<bool> DoesDBContainMultipleVersionData()
        {
            bool isMulitpleVersionData = true;
            bool lockTaken = false;
            try
            {
                if (!(lockTaken = LockMutex()))
                    return isMulitpleVersionData;
                using (LiteDatabase dbConnection = CreateConnection())
                {
                    var versionCount = GetEventModelCollection(dbConnection).Query()
                        .Where(x => x.Sent == false && x.PickedUp == false)
                        .Select(x => x.Version).ToEnumerable().Distinct().Count();
                        isMulitpleVersionData = versionCount > 1;
                    await Utilities.Logger.Information("Versions count from database : " + versionCount.ToString() + ", Are multiple version available : " + isMulitpleVersionData.ToString());
                }
            }    
            finally
            {
                if (lockTaken) mutex.ReleaseMutex();
            }
            return isMulitpleVersionData;
        }
        /// <summary>
        /// Returns the Version of the oldest pending event by ascending EventDate, or null when
        /// none is pending. A lock timeout or any exception leaves the initial empty string, and
        /// the exception is only reported on the console.
        /// </summary>
        public async static Task<string> GetFirstEventVersion()
        {
            string oldVersion = string.Empty;
            bool lockTaken = false;
            try
            {
                if (!(lockTaken = LockMutex()))
                    return oldVersion;
                using (LiteDatabase dbConnection = CreateConnection())
                {
                    ILiteCollection<EventModel> eventCollection = GetEventModelCollection(dbConnection);
                    oldVersion = eventCollection.Query()
                        .Where(x => x.Sent == false && x.PickedUp == false).OrderBy(x => x.EventDate,1)
                        .Select(x => x.Version).ToEnumerable().FirstOrDefault();
                    await Utilities.Logger.Information("Old Version from Database " + oldVersion);
                }
            }
            catch(Exception)
            {
                Console.WriteLine("[Error] Something went wrong in GetOldEventVersion");
            }
            finally
            {
                if (lockTaken) mutex.ReleaseMutex();
            }
            return oldVersion;
        }
        /// <summary>
        /// Returns every pending event with no batch limit and without marking them picked up, so
        /// repeated calls see the same events; null when the lock times out.
        /// </summary>
        public static async Task<List<EventModel>> ReadAllEvents()
        {
            List<EventModel> eventList = null;
            ILiteQueryable<EventModel> query = null;
            bool lockTaken = false;
            try
            {
                if (!(lockTaken = LockMutex()))
                {
                    return eventList;
                }

                using (LiteDatabase dbConnection = CreateConnection())
                {
                    query = GetEventModelCollection(dbConnection).Query().Where(x => x.Sent == false && x.PickedUp == false);
                    eventList = query.ToList();

                    await Utilities.Logger.Information("Total records retreived from DB " + eventList.Count);
                }
            }
            finally
            {
                if (lockTaken) mutex.ReleaseMutex();
            }

            return eventList;
        }
        /// <summary>
        /// Fetches the next batch of pending events, at most GetEventBatchSize of them, optionally
        /// only for one version with both sides trimmed, so "1.0 " matches "1.0". The batch is
        /// marked picked up under the same mutex and connection, so no other caller receives these
        /// events until they are reset or deleted.
        /// </summary>
        public static async Task<List<EventModel>> ReadData(string version = null)
        {
            List<EventModel> eventList = null;
            ILiteQueryable<EventModel> query = null;
            bool lockTaken = false;
            try
            {
                if (!(lockTaken = LockMutex()))
                {
                    return eventList;
                }

                using (LiteDatabase dbConnection = CreateConnection())
                {
                    var eventCollection = GetEventModelCollection(dbConnection);

                    query = eventCollection.Query().Where(x => x.Sent == false && x.PickedUp == false);

                    if (!string.IsNullOrEmpty(version))
                    {
                        query = query.Where(x => x.Version.Trim() == version.Trim());
                    }

                    eventList = query.Limit(Utilities.GetEventBatchSize()).ToList();

                    await Utilities.Logger.Information("Total records retreived from DB " + eventList.Count);

                    await UpdatePickedUpFlag(eventList, eventCollection, true);
                }
            }
            finally
            {
                if (lockTaken) mutex.ReleaseMutex();
            }

            return eventList;
        }
        /// <summary>
        /// Sets PickedUp on each model in place and writes it back by Id. It takes no mutex itself,
        /// so callers must already hold it and pass a collection from an open connection.
        /// </summary>
        public async static Task UpdatePickedUpFlag(List<EventModel> eventBatch, ILiteCollection<EventModel> eventCollection, bool pickedUp)
        {
            foreach (EventModel ev in eventBatch)
            {
                ev.PickedUp = pickedUp;
                eventCollection.Update(ev);
            }
            await Utilities.Logger.Information("Total records updated " + eventBatch.Count);
        }

        /// <summary>
        /// Puts a batch that could not be sent back among the pending events.
        /// </summary>
        public static void ResetPickedUpFlag(List<EventModel> eventBatch)
        {
            bool lockTaken = false;
            try
            {
                if (!(lockTaken = LockMutex()))
                {
                    return;
                }

                using (LiteDatabase dbConnection = CreateConnection())
                {
                    // Wait blocks until the async update finishes, keeping it inside the mutex and
                    // before the connection is disposed.
                    UpdatePickedUpFlag(eventBatch, GetEventModelCollection(dbConnection), false).Wait();
                }
            }
            finally
            {
                if (lockTaken) mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Removes a handled batch. By default the last license event in the batch survives: for A
        /// (license), B, C (license), A and B are deleted and C is kept with PickedUp reset to
        /// false so it is sent again. When isNextLicenseInfoEvent is true the whole batch is
        /// deleted.
        /// </summary>
        public static void DeleteEvents(List<EventModel> eventBatch, bool isNextLicenseInfoEvent, bool deleteWholeBatch = false)
        {
            bool lockTaken = false;
            try
            {
                if (!(lockTaken = LockMutex()))
                {
                    return;
                }

                using (LiteDatabase dbConnection = CreateConnection())
                {
                    ILiteCollection<EventModel> eventCollection = GetEventModelCollection(dbConnection);
                    //get last LicenseInfo event from the list so it can be kept while the other events are deleted.
                    EventModel lastLicEventInList = eventBatch.Where(e => e.IsLicenseData)?.LastOrDefault();

                    // deleteWholeBatch overrides the license handling; the early return still
                    // disposes the connection and releases the mutex through using and finally.
                    if (deleteWholeBatch)
                    {
                        foreach (EventModel ev in eventBatch)
                        {
                            eventCollection.Delete(ev.Id);
                        }
                        return;
                    }

                    foreach (EventModel ev in eventBatch)
                    {
                        if (isNextLicenseInfoEvent)
                        {
                            eventCollection.Delete(ev.Id);
                        }
                        else if (!ev.Id.Equals(lastLicEventInList?.Id))
                        {
                            // With no license event in the batch the comparison is against null,
                            // which no Id equals, so every event is deleted.
                            eventCollection.Delete(ev.Id);
                        }
                        else
                        {
                            //reset PickedUp flag for the kept LicenseInfo event
                            ev.PickedUp = false;
                            eventCollection.Update(ev);
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken) mutex.ReleaseMutex();
            }
        }
    }
}
