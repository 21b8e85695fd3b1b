import http.client, os, re, signal, sqlite3, subprocess, time
import pytest

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))


def title(i):
    return 'News %02d ' % i + 'x' * i  # 8 + i characters: row 12 has exactly 20


def get(path):
    connection = http.client.HTTPConnection('127.0.0.1', 8080, timeout=120)
    connection.request('GET', path)
    response = connection.getresponse()
    return response.status, response.getheader('Location'), response.read().decode()


@pytest.fixture(scope='module', autouse=True)
def site(tmp_path_factory):
    db = str(tmp_path_factory.mktemp('db') / 'news.db')
    with sqlite3.connect(db) as con, open(os.path.join(ROOT, 'db', 'NorraVanDB.sql')) as schema:
        con.executescript(schema.read())
        con.executemany('insert into News_Table values (?, ?, ?, ?)', [
            (i, title(i), 'body %d' % i, '2026-01-%02d 10:00:00' % i) for i in range(1, 22)])
    start = subprocess.Popen(['./start', db], cwd=ROOT, start_new_session=True)
    for _ in range(120):
        try:
            get('/')
            break
        except OSError:
            time.sleep(1)
    yield
    os.killpg(start.pid, signal.SIGTERM)
    start.wait()


def test_home_redirects_to_news_list():
    assert get('/')[:2] == (302, '/web/index.aspx')


def test_news_list_shows_twenty_newest_with_short_titles():
    links = re.findall(r"<a href='new.aspx\?id=(\d+)'>([^<]*)</a>", get('/web/index.aspx')[2])
    assert links == [(str(i), title(i) if i <= 12 else title(i)[:19] + '...') for i in range(21, 1, -1)]


def test_news_page_shows_its_row_only():
    page = get('/web/new.aspx?id=5')[2]
    assert title(5) in page and re.findall(r'body \d+', page) == ['body 5']
    status, _, page = get('/web/new.aspx?id=99')
    assert status == 200 and re.findall(r'body \d+', page) == []
    for path in ['/web/index.aspx', '/web/new.aspx?id=5'] * 3:
        get(path)
    tcp = [line.split() for line in open('/proc/net/tcp')]
    assert sum(t[2].endswith(':0599') and t[3] == '01' for t in tcp) <= 2  # one pooled each


def test_zhangyi_page():
    status, _, page = get('/web/zhangyi.aspx')
    assert status == 200 and '<title>zhangyi</title>' in page
