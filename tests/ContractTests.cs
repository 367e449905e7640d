/*
 * Checks that JSON for base request, trigger and filter types deserializes to the subclass chosen
 * by a numeric discriminator field, with the remaining fields still bound. Nested filter criteria
 * are resolved the same way.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;
using Xunit;

namespace Tests
{
    public class ContractTests
    {
        [Fact]
        public void PolymorphicRequestsDeserializeToTheirSubclasses()
        {
            var smartSearch = JsonConvert.DeserializeObject<SearchRequest>("{\"searchType\":1,\"count\":5,\"searchNodeIDs\":[\"7\"]}");
            Assert.Equal(new[] { "7" }, Assert.IsType<SmartSearchRequest>(smartSearch).SearchNodeIDs);
            Assert.Equal(5, smartSearch.Count);
            Assert.IsType<DefaultSearchAfterRequest>(JsonConvert.DeserializeObject<SearchRequest>("{\"searchType\":2}"));
            // searchType 9 yields DefaultSearchRequest, with start bound to 3.
            Assert.Equal(3, Assert.IsType<DefaultSearchRequest>(JsonConvert.DeserializeObject<SearchRequest>("{\"searchType\":9,\"start\":3}")).Start);

            var login = JsonConvert.DeserializeObject<AuthenticationRequest>("{\"authenticationRequestType\":1,\"userName\":\"alice\",\"password\":\"pw\"}");
            Assert.Equal("alice", Assert.IsType<LoginAuthenticationRequest>(login).UserName);
            Assert.IsType<SamlAuthenticationRequest>(JsonConvert.DeserializeObject<AuthenticationRequest>("{\"authenticationRequestType\":2}"));
            // A discriminator of 0 is rejected with ArgumentOutOfRangeException instead of falling
            // back to a default type.
            Assert.Throws<ArgumentOutOfRangeException>(() => JsonConvert.DeserializeObject<AuthenticationRequest>("{\"authenticationRequestType\":0}"));

            var trigger = JsonConvert.DeserializeObject<Trigger>("{\"triggerType\":1,\"accountID\":4,\"timeToTrigger\":\"01:00:00\"}");
            Assert.Equal(TimeSpan.FromHours(1), Assert.IsType<TimeTrigger>(trigger).TimeToTrigger);
            Assert.Equal(4, trigger.AccountID);
            Assert.IsType<EventTrigger>(JsonConvert.DeserializeObject<Trigger>("{\"triggerType\":2}"));

            // Criteria inside andCriteria are resolved by their own type field: 13 gives
            // ProfileItemFilterValue and 11 gives DateFilterValue.
            var filterItem = JsonConvert.DeserializeObject<FilterItem>("{\"filterCriteria\":{\"type\":13,\"value\":\"x\",\"profileItemID\":8},\"andCriteria\":[{\"filterCriteria\":{\"type\":11,\"timeOption\":1}}]}");
            Assert.Equal(8, Assert.IsType<ProfileItemFilterValue>(filterItem.FilterCriteria).ProfileItemID);
            Assert.Equal((TimeEnum)1, Assert.IsType<DateFilterValue>(filterItem.AndCriteria[0].FilterCriteria).TimeOption);
            // Type 0 gives the base FilterValue itself, not one of its subclasses.
            Assert.Equal(typeof(FilterValue), JsonConvert.DeserializeObject<FilterValue>("{\"type\":0}").GetType());
        }
    }
}
