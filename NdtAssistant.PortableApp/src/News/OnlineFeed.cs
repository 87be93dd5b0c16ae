/*
 * Downloads an RSS feed and turns its first item into a short Story preview. The item's HTML
 * content is reduced to its text nodes, with image captions dropped. That text is cut to
 * PreviewCharacterCount characters and ends with "...". Story also offers fixed placeholder
 * stories for the loading and offline states.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using HtmlAgilityPack;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.News
{
	public class OnlineFeed
	{
		public int PreviewCharacterCount { get; set; }

		private readonly string _url;

		public OnlineFeed(string url, int previewCharacterCount)
		{
			// The count must be positive, so the preview holds at least one character of text.
			Verify.Assert(previewCharacterCount > 0, "Preview character count must be greater then zero.");

			_url = url;
			PreviewCharacterCount = previewCharacterCount;
		}

		public async Task<Story> GetFirstAsync()
		{
			using (var client = new HttpClient())
			{
				// Get the data.
				using var response = await client.GetAsync(_url);

				// Check the results.
				Verify.Assert(response.StatusCode == HttpStatusCode.OK, $"Response should be 200 (OK), but was {(int)response.StatusCode} ({response.StatusCode})");

				using var responseStream = await response.Content.ReadAsStreamAsync();

				// Read the XML.
				var blogDoc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the feed are not
				// fetched while loading.
				blogDoc.XmlResolver = null;
				blogDoc.Load(responseStream);

				// Get the latest entry.
				var entry = blogDoc["rss"]["channel"]["item"];
				var title = entry["title"].InnerText;
				var link = entry["link"].InnerText;

				// content:encoded holds the item body as HTML text, which is parsed separately
				// below.
				var content = entry["content:encoded"].InnerText;

				var htmlDocument = new HtmlDocument();
				htmlDocument.LoadHtml(content);

				// Drops text nodes that start with "Image", a space, any one character and a
				// colon. For example, "Image 1: weld seam" is removed together with the rest of
				// that node.
				var excludePattern = new Regex("^(Image .:)((.|\\s)*)");

				// HttpUtility.HtmlDecode converts HTML encoded text into a readable string e.g
				// "blah blah you&#39;ll blah" gets converted to "blah blah you'll blah".
				var result = (from node in htmlDocument.DocumentNode.SelectNodes("//text()")
							  select HttpUtility.HtmlDecode(node.InnerText)).Where(text => !excludePattern.IsMatch(text));

				var summary = new StringBuilder();
				// Joins the text nodes with spaces, then keeps the first characters. With a count
				// of 5, "Hello" and "world" become "Hello world" and then "Hello". The "..." below
				// is appended even when nothing was cut off.
				summary.Append(String.Join(" ", result).Take(PreviewCharacterCount).ToArray());
				summary.Append("...");

				return new Story() { Title = title, Body = summary.ToString(), Url = link };
			}
		}
	}

	public class Story
	{
		/// <summary>
		/// Loading placeholder: body text only, with an empty title and URL.
		/// </summary>
		public static Story Default(AppStrings strings)
		{
			return new Story { Body = strings.NewsLoading };
		}

		/// <summary>
		/// Offline placeholder: localized title and body, with an empty URL.
		/// </summary>
		public static Story Offline(AppStrings strings)
		{
			return new Story { Title = strings.NewsOfflineTitle, Body = strings.NewsOfflineBody };
		}

		public string Title { get; set; } = string.Empty;
		public string Body { get; set; } = string.Empty;
		public string Url { get; set; } = string.Empty;
	}
}
