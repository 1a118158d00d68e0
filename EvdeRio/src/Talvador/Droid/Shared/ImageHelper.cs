/*
 * Loads remote images into ImageViews off the UI thread. A URL is read from a file cache first and
 * otherwise downloaded and cached. A DownloadedDrawable placeholder in the view weakly records the
 * task fetching its image. When the task finishes, the bitmap is applied only if that placeholder
 * still points at the same task, so a view given a newer URL keeps the newer one.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using System;
using System.IO;
using System.Net;
using System.Web;

namespace Talvador.Droid.Shared
{
    public class ImageHelper
    {
        public class BitmapDownloaderTask : AsyncTask<string, Java.Lang.Void, Bitmap>
        {
            /// <summary>
            /// The view is held weakly so a pending download does not keep a discarded view alive.
            /// If the view is collected, the result is dropped.
            /// </summary>
            private readonly WeakReference<ImageView> _imageViewReference;

            public BitmapDownloaderTask(ImageView imageView)
            {
                if (imageView == null)
                {
                    throw new ArgumentNullException(nameof(imageView));
                }

                _imageViewReference = new WeakReference<ImageView>(imageView);
            }

            public string Url { get; private set; }

            /// <summary>
            /// Runs on a background thread. Only the first parameter is used, as the URL.
            /// </summary>
            protected override Bitmap RunInBackground(params string[] @params)
            {
                Url = @params[0];
                return DownloadRemoteImage(Url);
            }

            protected override void OnPostExecute(Bitmap bitmap)
            {
                if (IsCancelled)
                {
                    bitmap = null;
                }

                if (_imageViewReference != null && bitmap != null)
                {
                    if (!_imageViewReference.TryGetTarget(out var imageView))
                    {
                        return;
                    }

                    // The view may have started a newer download since this one began, for example
                    // when a list row is reused.
                    BitmapDownloaderTask bitmapDownloaderTask = GetBitmapDownloaderTask(imageView);
                    if (this == bitmapDownloaderTask)
                    {
                        imageView.SetImageBitmap(bitmap);
                    }
                }
            }

            /// <summary>
            /// A missing or malformed URL throws before the try, so those errors leave
            /// RunInBackground. Any error while fetching, writing or decoding yields null instead.
            /// </summary>
            private Bitmap DownloadRemoteImage(string url)
            {
                if (string.IsNullOrWhiteSpace(url))
                {
                    throw new ArgumentException("url must not be null, empty, or whitespace");
                }

                if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                {
                    throw new ArgumentException("Invalid url");
                }

                Bitmap bitmap;
                try
                {
                    var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    string localFilename = System.IO.Path.Combine(documentsPath, HttpUtility.UrlEncode(url));
                    if (File.Exists(localFilename))
                    {
                        bitmap = BitmapFactory.DecodeFile(localFilename);
                    }
                    else
                    {
                        WebRequest request = WebRequest.Create(uri);
                        request.Timeout = 10000;

                        Stream remoteStream = request.GetResponse().GetResponseStream();
                        // The response stream may not report a Length, so it is read to its end.
                        byte[] imageBytes;
                        using (remoteStream)
                        using (var memoryStream = new MemoryStream())
                        {
                            remoteStream.CopyTo(memoryStream);
                            imageBytes = memoryStream.ToArray();
                        }

                        // The bytes are cached before decoding, so a later request for the same
                        // URL reads the file instead of the network.
                        File.WriteAllBytes(localFilename, imageBytes);

                        bitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                    }
                }
                catch (Exception)
                {
                    bitmap = null;
                }

                return bitmap;
            }
        }

        /// <summary>
        /// A placeholder in a solid loading color. GetBitmapDownloaderTask returns null once the
        /// task it records has been collected.
        /// </summary>
        public class DownloadedDrawable : ColorDrawable
        {
            private readonly WeakReference<BitmapDownloaderTask> _bitmapDownloaderTaskReference;

            public DownloadedDrawable(BitmapDownloaderTask bitmapDownloaderTask, Color loadingBackgroundColor)
                : base(loadingBackgroundColor)
            {
                _bitmapDownloaderTaskReference =
                    new WeakReference<BitmapDownloaderTask>(bitmapDownloaderTask);
            }

            public BitmapDownloaderTask GetBitmapDownloaderTask()
            {
                BitmapDownloaderTask task;
                _bitmapDownloaderTaskReference.TryGetTarget(out task);
                return task;
            }
        }

        /// <summary>
        /// Returns null when the view is null or shows anything other than a DownloadedDrawable.
        /// </summary>
        public static BitmapDownloaderTask GetBitmapDownloaderTask(ImageView imageView)
        {
            if (imageView != null)
            {
                var downloadedDrawable = imageView.Drawable as DownloadedDrawable;
                if (downloadedDrawable != null)
                {
                    return downloadedDrawable.GetBitmapDownloaderTask();
                }
            }

            return null;
        }
    }
}
