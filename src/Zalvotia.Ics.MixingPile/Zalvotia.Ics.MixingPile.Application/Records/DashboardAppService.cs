/*
 * Builds the dashboard summary from three sources: record totals aggregated through the record
 * repository, the project name and target depth read from tenant settings, and the client list
 * with each client's online state and position. GetProjectInfoAsync gathers these in turn into one
 * ProjectInfo.
 */
using Zalvotia.Ics.MixingPile.Clients;
using Zalvotia.Ics.MixingPile.Records.Dtos;
using Zalvotia.Ics.MixingPile.Records.MixingPileRecords.Exporting;
using Microsoft.AspNetCore.Authorization;
using System;
using Volo.Abp.Application.Dtos;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp;
using Volo.Abp.Authorization;
using Volo.Abp.Caching;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.SettingManagement;

namespace Zalvotia.Ics.MixingPile.Records;

public class DashboardAppService : MixingPileAppService, IDashboardAppService
{
    //DashboardAppService

    private readonly IMixingPileRecordRepository _repository;
    private readonly IMixingPileClientRepository _clientRepository;

    private readonly IMixingPileDetailRepository _detailRepository;

    private readonly IMixingPileRecordExcelExporter _mixingPileRecordExcelExporter;

    private readonly IMixingPileClientCurrentCacheManager _cacheManager;
    
    private readonly ISettingManager _settingManager;
    
    public DashboardAppService(IMixingPileRecordRepository repository, IMixingPileClientRepository clientRepository,
        IMixingPileClientCurrentCacheManager cacheManager,
        IMixingPileRecordExcelExporter mixingPileRecordExcelExporter,
        IMixingPileDetailRepository detailRepository,
        ISettingManager settingManager)
    {
        _repository = repository;
        _clientRepository = clientRepository;
        _mixingPileRecordExcelExporter = mixingPileRecordExcelExporter;
        _cacheManager = cacheManager;
        _detailRepository = detailRepository;
        _settingManager = settingManager;
    }

    public virtual async Task<ProjectInfo> GetProjectInfoAsync()
    {
        // Groups records by TenantId and turns each group into totals, with TotalSumDepth summing
        // SumDepth2. The repository's executor runs this as a single query.
        var query = (await _repository.GetQueryableAsync()).GroupBy(x => x.TenantId, g => new ProjectInfo
        {
            TotalRecordCount = g.Count(),
            TotalSumDepth = g.Sum(x => x.SumDepth2),
            TotalSumPulpvolume = g.Sum(x => x.SumPulpvolume),
            TotalSumAshquantity = g.Sum(x => x.SumAshquantity)
        });

        // Takes the first group; with no records there is no group, so the result is null.
        var projectInfo = await _repository.AsyncExecuter.FirstOrDefaultAsync(query);
        // A null result falls back to an empty ProjectInfo, so the settings and client list below
        // are still filled.
        projectInfo ??= new ProjectInfo();

        // A missing or non-numeric setting makes float.Parse throw. The null-forgiving operator
        // only silences the compiler warning.
        projectInfo.ProjectTotalSumDepth =
            float.Parse((await _settingManager.GetOrNullForCurrentTenantAsync("MixingPile.ProjectTotalSumDepth"))!);
        projectInfo.ProjectName = await _settingManager.GetOrNullForCurrentTenantAsync("MixingPile.PorjectName");

        projectInfo.Clients = new List<MixingPileClientRealDto>();

        // Clients are loaded without details. Each pass overwrites the project's Lat and Lng, so
        // they end up as the last client's position, or stay unset when there are no clients.
        foreach (var c in await _clientRepository.GetListAsync(false))
        {
            projectInfo.Lat = c.Lat;
            projectInfo.Lng = c.Lng;
            // IsLine is true only when the client's status is ClientStatus.Online.
            var client = new MixingPileClientRealDto
            {
                Id = c.Id,
                IsLine = c.clientStatus == ClientStatus.Online, Name = c.Name, Code = c.Code, Lng = c.Lng, Lat = c.Lat
            };
            projectInfo.Clients.Add(client);
        }

        return projectInfo;
    }
}
